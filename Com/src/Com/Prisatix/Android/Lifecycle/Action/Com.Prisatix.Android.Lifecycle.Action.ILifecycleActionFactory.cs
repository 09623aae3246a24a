/*
 * Declares two Java contracts around lifecycle actions: a factory that builds an ILifecycleAction
 * from a name string, an IUserAction and a MeasurementPoint, and an observer that is handed an
 * ILifecycleAction. Each contract resolves its callback through the handler named on its own
 * Invoker type.
 */
namespace Com.Prisatix.Android.Lifecycle.Action {

	/// <java-name>
	/// com/prisatix/android/lifecycle/action/LifecycleActionFactory
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/lifecycle/action/LifecycleActionFactory", "", "Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionFactoryInvoker")]
	public interface ILifecycleActionFactory : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// The descriptor lists String, UserAction and MeasurementPoint in that order, which
		/// matches p0, p1 and p2. The returned Java LifecycleAction reaches the caller as an
		/// ILifecycleAction.
		/// </summary>
		[global::Android.Runtime.Register ("createActivityLifecycleAction", "(Ljava/lang/String;Lcom/prisatix/android/useraction/UserAction;Lcom/prisatix/android/agent/measurement/MeasurementPoint;)Lcom/prisatix/android/lifecycle/action/LifecycleAction;", "GetCreateActivityLifecycleAction_Ljava_lang_String_Lcom_prisatix_android_useraction_UserAction_Lcom_prisatix_android_agent_measurement_MeasurementPoint_Handler:Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionFactoryInvoker, Prisatix.Xamarin.Binding.Android")]
		global::Com.Prisatix.Android.Lifecycle.Action.ILifecycleAction CreateActivityLifecycleAction (string p0, global::Com.Prisatix.Android.Useraction.IUserAction p1, global::Com.Prisatix.Android.Agent.Measurement.MeasurementPoint p2);
		#endregion
	}

	/// <java-name>
	/// com/prisatix/android/lifecycle/action/LifecycleActionObserver
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/lifecycle/action/LifecycleActionObserver", "", "Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionObserverInvoker")]
	public interface ILifecycleActionObserver : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// The descriptor ends in V, so the implementation returns nothing to the Java caller and
		/// can only act through side effects.
		/// </summary>
		[global::Android.Runtime.Register ("onActivityLifecycleAction", "(Lcom/prisatix/android/lifecycle/action/LifecycleAction;)V", "GetOnActivityLifecycleAction_Lcom_prisatix_android_lifecycle_action_LifecycleAction_Handler:Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionObserverInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnActivityLifecycleAction (global::Com.Prisatix.Android.Lifecycle.Action.ILifecycleAction p0);
		#endregion
	}
}
