/*
 * Declares a Java contract, generic in T, that turns any object into a ComponentIdentity. T is
 * kept only as metadata, so the managed method takes and returns non-generic types.
 */
namespace Com.Prisatix.Android.Lifecycle.Callback {

	/// <java-name>
	/// com/prisatix/android/lifecycle/callback/ComponentIdentifier
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/lifecycle/callback/ComponentIdentifier", "", "Com.Prisatix.Android.Lifecycle.Callback.IComponentIdentifierInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IComponentIdentifier : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		// Because T is erased, the descriptor takes java.lang.Object and p0 is a Java.Lang.Object.
		// A managed caller must pass a Java peer object, not an arbitrary C# value.
		[global::Android.Runtime.Register ("obtainIdentity", "(Ljava/lang/Object;)Lcom/prisatix/android/lifecycle/callback/ComponentIdentity;", "GetObtainIdentity_Ljava_lang_Object_Handler:Com.Prisatix.Android.Lifecycle.Callback.IComponentIdentifierInvoker, Prisatix.Xamarin.Binding.Android")]
		global::Com.Prisatix.Android.Lifecycle.Callback.ComponentIdentity ObtainIdentity (global::Java.Lang.Object p0);
		#endregion
	}
}
