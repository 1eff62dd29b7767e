// Sustituto del puente a Java de Unity (AndroidJavaClass, AndroidJavaObject): aquí no hay Android.
// Cada objeto anota las llamadas que recibe; una llamada sin resultado, que en Android haría algo en
// el dispositivo, se imprime.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class AndroidJavaObject {
		readonly string clase;
		readonly List<string> llamadas = new List<string> ();

		public AndroidJavaObject(string className, params object[] args){ clase = className; }

		public T GetStatic<T>(string fieldName){
			string campo = clase + "." + fieldName;
			return (T)(typeof(T) == typeof(string) ? campo : (object)new AndroidJavaObject (campo));
		}
		public T Call<T>(string methodName, params object[] args){
			llamadas.Add (methodName + "(" + string.Join (", ", args) + ")");
			return this is T propio ? propio : default(T);
		}
		public void Call(string methodName, params object[] args){
			Call<object> (methodName, args);
			Console.WriteLine (clase + "." + llamadas [llamadas.Count - 1]);
		}
		public override string ToString(){ return clase + " [" + string.Join (", ", llamadas) + "]"; }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base (className){ }
	}
}
