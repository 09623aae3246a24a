/*
 * Declares a Java listener with a single callback carrying a Session, a RageTap and a boolean. A
 * managed class can implement it through the handler on IRageTapListenerInvoker.
 */
namespace Com.Prisatix.Android.Ragetap.Detection {

	/// <java-name>
	/// com/prisatix/android/ragetap/detection/RageTapListener
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/ragetap/detection/RageTapListener", "", "Com.Prisatix.Android.Ragetap.Detection.IRageTapListenerInvoker")]
	public interface IRageTapListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// The descriptor "(L...Session;L...RageTap;Z)V" maps Z to the bool p2. Session is bound as
		/// a type from the Prisatix.Xamarin.Binding.Android.Data namespace, not from this one.
		/// </summary>
		[global::Android.Runtime.Register ("onRageTap", "(Lcom/prisatix/android/agent/data/Session;Lcom/prisatix/android/ragetap/detection/RageTap;Z)V", "GetOnRageTap_Lcom_prisatix_android_agent_data_Session_Lcom_prisatix_android_ragetap_detection_RageTap_ZHandler:Com.Prisatix.Android.Ragetap.Detection.IRageTapListenerInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnRageTap (global::Prisatix.Xamarin.Binding.Android.Data.Session p0, global::Com.Prisatix.Android.Ragetap.Detection.RageTap p1, bool p2);
		#endregion
	}
}
