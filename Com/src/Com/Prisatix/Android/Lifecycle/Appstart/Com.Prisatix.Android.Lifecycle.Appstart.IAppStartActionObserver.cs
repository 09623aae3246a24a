/*
 * Declares a Java observer with a single callback that receives an AppStartAction. A managed class
 * can implement it through the handler named on IAppStartActionObserverInvoker.
 */
namespace Com.Prisatix.Android.Lifecycle.Appstart {

	/// <java-name>
	/// com/prisatix/android/lifecycle/appstart/AppStartActionObserver
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/lifecycle/appstart/AppStartActionObserver", "", "Com.Prisatix.Android.Lifecycle.Appstart.IAppStartActionObserverInvoker")]
	public interface IAppStartActionObserver : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// The parameter is the concrete class AppStartAction, not an interface. The descriptor
		/// ends in V, so nothing is returned to Java.
		/// </summary>
		[global::Android.Runtime.Register ("onAppStartCompleted", "(Lcom/prisatix/android/lifecycle/appstart/AppStartAction;)V", "GetOnAppStartCompleted_Lcom_prisatix_android_lifecycle_appstart_AppStartAction_Handler:Com.Prisatix.Android.Lifecycle.Appstart.IAppStartActionObserverInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnAppStartCompleted (global::Com.Prisatix.Android.Lifecycle.Appstart.AppStartAction p0);
		#endregion
	}
}
