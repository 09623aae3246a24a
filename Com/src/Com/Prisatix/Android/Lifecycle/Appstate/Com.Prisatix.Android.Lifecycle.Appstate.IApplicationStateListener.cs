/*
 * Declares a Java listener with two parameterless void callbacks, OnBackground and OnForeground.
 * Each is registered separately, so a managed implementation must provide both.
 */
namespace Com.Prisatix.Android.Lifecycle.Appstate {

	/// <java-name>
	/// com/prisatix/android/lifecycle/appstate/ApplicationStateListener
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/lifecycle/appstate/ApplicationStateListener", "", "Com.Prisatix.Android.Lifecycle.Appstate.IApplicationStateListenerInvoker")]
	public interface IApplicationStateListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// "()V" takes no arguments and returns nothing, so the call itself is the whole signal.
		/// </summary>
		[global::Android.Runtime.Register ("onBackground", "()V", "GetOnBackgroundHandler:Com.Prisatix.Android.Lifecycle.Appstate.IApplicationStateListenerInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnBackground ();

		/// <summary>
		/// This has the same "()V" shape as OnBackground; only the Java method name, onForeground,
		/// tells the two apart.
		/// </summary>
		[global::Android.Runtime.Register ("onForeground", "()V", "GetOnForegroundHandler:Com.Prisatix.Android.Lifecycle.Appstate.IApplicationStateListenerInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnForeground ();
		#endregion
	}
}
