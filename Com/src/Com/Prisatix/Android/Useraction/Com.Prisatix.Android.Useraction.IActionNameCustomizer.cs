/*
 * Declares a single-method Java contract that maps one string to another.
 */
namespace Com.Prisatix.Android.Useraction {

	/// <java-name>
	/// com/prisatix/android/useraction/ActionNameCustomizer
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/useraction/ActionNameCustomizer", "", "Com.Prisatix.Android.Useraction.IActionNameCustomizerInvoker")]
	public interface IActionNameCustomizer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// "(Ljava/lang/String;)Ljava/lang/String;": a string in and a string out. The managed
		/// return value is converted back to a Java string for the caller.
		/// </summary>
		[global::Android.Runtime.Register ("customize", "(Ljava/lang/String;)Ljava/lang/String;", "GetCustomize_Ljava_lang_String_Handler:Com.Prisatix.Android.Useraction.IActionNameCustomizerInvoker, Prisatix.Xamarin.Binding.Android")]
		string Customize (string p0);
		#endregion
	}
}
