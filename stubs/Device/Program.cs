// The host's part, standing in for what Android and a person's hands do: gives the app its data
// folder, starts its launcher activity on the device stand-in (stubs/Mono.Android) and carries out
// one command a line from standard input (see DESIGN.md "The host's part"), until quit or EOF.
// DEVICE_DATA names the data folder; by default a fixed folder under the system temp, so a new run
// is the app restarted with its data kept.
using System.Reflection;

var data = Environment.GetEnvironmentVariable("DEVICE_DATA");
if (string.IsNullOrEmpty(data))
	data = Path.Combine(Path.GetTempPath(), "obvitia-device");

// The app's own console output goes to standard error, like a phone's log; results go to standard output.
var output = Console.Out;
Console.SetOut(Console.Error);

void Print(string text)
{
	if (!string.IsNullOrEmpty(text))
		output.WriteLine(text);
	output.Flush();
}

Print(Android.Device.Start(Assembly.Load("ObviTia"), data));
string line;
while ((line = Console.In.ReadLine()) != null) {
	line = line.Trim();
	if (line == "" || line.StartsWith("#"))
		continue;
	if (line == "quit")
		break;
	Print("> " + line);
	Print(Android.Device.Run(line));
}
return 0;
