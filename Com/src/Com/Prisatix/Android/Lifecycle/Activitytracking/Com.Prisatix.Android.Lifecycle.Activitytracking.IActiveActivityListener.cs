/*
 * Declares a one-method Java listener that a managed class can implement to receive, as a single
 * string, notice that the active activity has changed.
 */
namespace Com.Prisatix.Android.Lifecycle.Activitytracking {

	/// <java-name>
	/// com/prisatix/android/lifecycle/activitytracking/ActiveActivityListener
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/lifecycle/activitytracking/ActiveActivityListener", "", "Com.Prisatix.Android.Lifecycle.Activitytracking.IActiveActivityListenerInvoker")]
	public interface IActiveActivityListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// "(Ljava/lang/String;)V" means one Java string in and nothing back; p0 arrives as a
		/// managed string.
		/// </summary>
		[global::Android.Runtime.Register ("onActiveActivityChanged", "(Ljava/lang/String;)V", "GetOnActiveActivityChanged_Ljava_lang_String_Handler:Com.Prisatix.Android.Lifecycle.Activitytracking.IActiveActivityListenerInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnActiveActivityChanged (string p0);
		#endregion
	}
}
