// Stands in for Android's Java bridge (Java.Lang, Java.IO, Android.Runtime in Mono.Android): managed
// objects play the Java objects; a plain value handed to Java is wrapped in a JavaObject with an Instance.
using System;

namespace Java.Lang
{
	public class Object : Android.Runtime.IJavaObject, IDisposable
	{
		public void Dispose() { }

		public static implicit operator Object(int value) => new Android.Runtime.JavaObject(value);
		public static implicit operator Object(string value) => value == null ? null : new Android.Runtime.JavaObject(value);
		public static explicit operator int(Object value) => Convert.ToInt32(Unwrap(value));
		public static explicit operator string(Object value) => value?.ToString();

		static object Unwrap(Object value)
		{
			if (value is Android.Runtime.JavaObject j)
				return j.Instance;
			throw new InvalidCastException("Unable to convert instance of type '" + value?.GetType().FullName + "' to a value.");
		}
	}

	public sealed class Class : Object
	{
		internal System.Type Type;
		public static Class FromType(System.Type type) => new Class { Type = type };
	}

	public class Throwable : System.Exception
	{
		public Throwable() { }
		public Throwable(string message) : base(message) { }
	}

	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException(string message) : base(message) { }
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message) : base(message) { }
	}

	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException(string message) : base(message) { }
	}
}

namespace Java.IO
{
	public class IOException : Java.Lang.Exception
	{
		public IOException(string message) : base(message) { }
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}
}

namespace Android.Runtime
{
	public interface IJavaObject { }

	/// <summary>A managed value handed to Java, as BaseAdapter&lt;T&gt;.GetItem and the conversions give it.</summary>
	internal sealed class JavaObject : Java.Lang.Object
	{
		public JavaObject(object instance) { Instance = instance; }
		public object Instance { get; }
		public override string ToString() => Instance?.ToString();
		public override bool Equals(object obj) => obj is JavaObject j && Equals(j.Instance, Instance);
		public override int GetHashCode() => Instance?.GetHashCode() ?? 0;
	}

	public static class Extensions
	{
		public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject
		{
			if (instance == null)
				return null;
			return instance as T ?? throw new InvalidCastException("Unable to convert instance of type '" + instance.GetType().FullName + "' to type '" + typeof(T).FullName + "'.");
		}
	}

	public static class ResourceIdManager
	{
		// The app's ids are final here, so library Resource classes keep what the app assigns itself.
		public static void UpdateIdValues() { }
	}
}
