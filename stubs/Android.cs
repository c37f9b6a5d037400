// Stand-in for the engine's bridge to Android's Java side (AndroidJavaClass, AndroidJavaObject): there
// is no Java VM here, so a call on a Java object is printed instead of made. Java's answers
// (UnitySendMessage) are played by the host's `send` command.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) =>
			Console.WriteLine($"Android {className}.{methodName}({string.Join(", ", args)})");

		// A static object field, such as the UnityPlayer's currentActivity.
		public FieldType GetStatic<FieldType>(string fieldName) => (FieldType)(object)new AndroidJavaObject(fieldName);

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
