/*
 * Declares a Java listener that receives an Android KeyEvent through one void callback.
 */
namespace Com.Prisatix.Android.Window {

	/// <java-name>
	/// com/prisatix/android/window/OnKeyEventListener
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/window/OnKeyEventListener", "", "Com.Prisatix.Android.Window.IOnKeyEventListenerInvoker")]
	public interface IOnKeyEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// p0 is the platform KeyEvent peer, mapped from android/view/KeyEvent in the descriptor.
		/// </summary>
		[global::Android.Runtime.Register ("onKeyEvent", "(Landroid/view/KeyEvent;)V", "GetOnKeyEvent_Landroid_view_KeyEvent_Handler:Com.Prisatix.Android.Window.IOnKeyEventListenerInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnKeyEvent (global::Android.Views.KeyEvent p0);
		#endregion
	}
}
