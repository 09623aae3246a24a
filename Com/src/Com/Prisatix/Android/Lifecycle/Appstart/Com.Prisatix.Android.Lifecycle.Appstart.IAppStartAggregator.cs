/*
 * Declares a Java contract with two calls. One accepts an AppStartPlaceholderSegment and returns
 * nothing. The other maps a name string and a MeasurementPoint to an IUserAction. The two calls
 * share no parameter types, and nothing here enforces an order between them.
 */
namespace Com.Prisatix.Android.Lifecycle.Appstart {

	/// <java-name>
	/// com/prisatix/android/lifecycle/appstart/AppStartAggregator
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/lifecycle/appstart/AppStartAggregator", "", "Com.Prisatix.Android.Lifecycle.Appstart.IAppStartAggregatorInvoker")]
	public interface IAppStartAggregator : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// "(L...AppStartPlaceholderSegment;)V": one segment object in, V out.
		/// </summary>
		[global::Android.Runtime.Register ("aggregatePlaceholder", "(Lcom/prisatix/android/useraction/AppStartPlaceholderSegment;)V", "GetAggregatePlaceholder_Lcom_prisatix_android_useraction_AppStartPlaceholderSegment_Handler:Com.Prisatix.Android.Lifecycle.Appstart.IAppStartAggregatorInvoker, Prisatix.Xamarin.Binding.Android")]
		void AggregatePlaceholder (global::Com.Prisatix.Android.Useraction.AppStartPlaceholderSegment p0);

		/// <summary>
		/// This call mirrors IUserActionFactory.CreateUserAction: the same String and
		/// MeasurementPoint descriptor, returning a UserAction that surfaces as IUserAction.
		/// </summary>
		[global::Android.Runtime.Register ("determineUserAction", "(Ljava/lang/String;Lcom/prisatix/android/agent/measurement/MeasurementPoint;)Lcom/prisatix/android/useraction/UserAction;", "GetDetermineUserAction_Ljava_lang_String_Lcom_prisatix_android_agent_measurement_MeasurementPoint_Handler:Com.Prisatix.Android.Lifecycle.Appstart.IAppStartAggregatorInvoker, Prisatix.Xamarin.Binding.Android")]
		global::Com.Prisatix.Android.Useraction.IUserAction DetermineUserAction (string p0, global::Com.Prisatix.Android.Agent.Measurement.MeasurementPoint p1);
		#endregion
	}
}
