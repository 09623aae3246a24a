/*
 * Declares a Java factory that produces the two window listeners, IOnKeyEventListener and
 * IOnTouchEventListener. The Java objects it returns are wrapped as those managed interfaces.
 */
namespace Com.Prisatix.Android.Window {

	/// <java-name>
	/// com/prisatix/android/window/WindowListenerFactory
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/window/WindowListenerFactory", "", "Com.Prisatix.Android.Window.IWindowListenerFactoryInvoker")]
	public interface IWindowListenerFactory : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// This call takes no arguments, whereas the touch listener below requires a Window. A
		/// caller can therefore get a key listener without a window reference.
		/// </summary>
		[global::Android.Runtime.Register ("generateOnKeyEventListener", "()Lcom/prisatix/android/window/OnKeyEventListener;", "GetGenerateOnKeyEventListenerHandler:Com.Prisatix.Android.Window.IWindowListenerFactoryInvoker, Prisatix.Xamarin.Binding.Android")]
		global::Com.Prisatix.Android.Window.IOnKeyEventListener GenerateOnKeyEventListener ();

		/// <summary>
		/// The Android Window argument, android/view/Window in the descriptor, is the only input to
		/// creating the touch listener.
		/// </summary>
		[global::Android.Runtime.Register ("generateOnTouchEventListener", "(Landroid/view/Window;)Lcom/prisatix/android/window/OnTouchEventListener;", "GetGenerateOnTouchEventListener_Landroid_view_Window_Handler:Com.Prisatix.Android.Window.IWindowListenerFactoryInvoker, Prisatix.Xamarin.Binding.Android")]
		global::Com.Prisatix.Android.Window.IOnTouchEventListener GenerateOnTouchEventListener (global::Android.Views.Window p0);
		#endregion
	}
}
