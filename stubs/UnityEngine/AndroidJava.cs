// Stand-in for Unity's bridge to the app's Java side: a class is found by its full name among the loaded assemblies,
// and methods and static fields are reached by name, as JNI does.
using System;
using System.Reflection;
using System.Runtime.Loader;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal object target;

		internal AndroidJavaObject(object target) { this.target = target; }

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }

		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return (ReturnType)Invoke(methodName, args); }

		object Invoke(string methodName, object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public);
			if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + methodName);
			return m.Invoke(target, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly Type type;

		public AndroidJavaClass(string className) : base(null)
		{
			foreach (Assembly a in AssemblyLoadContext.GetLoadContext(typeof(AndroidJavaClass).Assembly).Assemblies)
			{
				type = type ?? a.GetType(className);
			}
			if (type == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			object value = type.GetField(fieldName, BindingFlags.Static | BindingFlags.Public).GetValue(null);
			return (FieldType)(object)(value == null ? null : new AndroidJavaObject(value));
		}
	}
}
