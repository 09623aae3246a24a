/*
 * Declares a Java listener that receives an Android MotionEvent through one void callback.
 */
namespace Com.Prisatix.Android.Window {

	/// <java-name>
	/// com/prisatix/android/window/OnTouchEventListener
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/window/OnTouchEventListener", "", "Com.Prisatix.Android.Window.IOnTouchEventListenerInvoker")]
	public interface IOnTouchEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// p0 is the platform MotionEvent peer, mapped from android/view/MotionEvent.
		/// </summary>
		[global::Android.Runtime.Register ("onTouchEvent", "(Landroid/view/MotionEvent;)V", "GetOnTouchEvent_Landroid_view_MotionEvent_Handler:Com.Prisatix.Android.Window.IOnTouchEventListenerInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnTouchEvent (global::Android.Views.MotionEvent p0);
		#endregion
	}
}
