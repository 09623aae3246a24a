/*
 * Declares a Java factory, generic in T and in R (bounded by CustomSegment), that builds a segment
 * from an input object, a Session and an int. Both type parameters exist only as metadata on the
 * managed side.
 */
namespace Com.Prisatix.Android.Lifecycle {

	/// <java-name>
	/// com/prisatix/android/lifecycle/SegmentFactory
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/lifecycle/SegmentFactory", "", "Com.Prisatix.Android.Lifecycle.ISegmentFactoryInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T", "R extends com.prisatix.android.agent.CustomSegment"})]
	public interface ISegmentFactory : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		[global::Android.Runtime.Register ("createSegment", "(Ljava/lang/Object;Lcom/prisatix/android/agent/data/Session;I)Lcom/prisatix/android/agent/CustomSegment;", "GetCreateSegment_Ljava_lang_Object_Lcom_prisatix_android_agent_data_Session_IHandler:Com.Prisatix.Android.Lifecycle.ISegmentFactoryInvoker, Prisatix.Xamarin.Binding.Android")]
		global::Java.Lang.Object CreateSegment (global::Java.Lang.Object p0, global::Prisatix.Xamarin.Binding.Android.Data.Session p1, int p2);
		#endregion
	}
}
