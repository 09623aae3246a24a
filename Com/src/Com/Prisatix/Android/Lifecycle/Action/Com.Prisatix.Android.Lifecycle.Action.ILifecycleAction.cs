namespace Com.Prisatix.Android.Lifecycle.Action {

	/// <java-name>
	/// com/prisatix/android/lifecycle/action/LifecycleAction
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/lifecycle/action/LifecycleAction", "", "Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends java.lang.Enum\u003CT>"})]
	public interface ILifecycleAction : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		// EndPoint is the only property in this interface with both accessors. The getter and
		// setter map to two separate Java methods, getEndPoint and setEndPoint, so a managed
		// implementation must supply both.
		global::Com.Prisatix.Android.Agent.Measurement.MeasurementPoint EndPoint {
			[global::Android.Runtime.Register ("getEndPoint", "()Lcom/prisatix/android/agent/measurement/MeasurementPoint;", "GetGetEndPointHandler:Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
			[global::Android.Runtime.Register ("setEndPoint", "(Lcom/prisatix/android/agent/measurement/MeasurementPoint;)V", "GetSetEndPoint_Lcom_prisatix_android_agent_measurement_MeasurementPoint_Handler:Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionInvoker, Prisatix.Xamarin.Binding.Android")] set;
		}

		// The Java return type is java.util.Map. Because T is erased, it surfaces as a non-generic
		// IDictionary, so keys and values come back as untyped objects.
		global::System.Collections.IDictionary LifecycleEvents {
			[global::Android.Runtime.Register ("getLifecycleEvents", "()Ljava/util/Map;", "GetGetLifecycleEventsHandler:Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
		}

		string Name {
			[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
		}

		global::Com.Prisatix.Android.Useraction.IUserAction ParentAction {
			[global::Android.Runtime.Register ("getParentAction", "()Lcom/prisatix/android/useraction/UserAction;", "GetGetParentActionHandler:Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
		}

		global::Com.Prisatix.Android.Useraction.LifecyclePlaceholderSegment PlaceholderSegment {
			[global::Android.Runtime.Register ("getPlaceholderSegment", "()Lcom/prisatix/android/useraction/LifecyclePlaceholderSegment;", "GetGetPlaceholderSegmentHandler:Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
		}

		global::Com.Prisatix.Android.Agent.Measurement.MeasurementPoint StartPoint {
			[global::Android.Runtime.Register ("getStartPoint", "()Lcom/prisatix/android/agent/measurement/MeasurementPoint;", "GetGetStartPointHandler:Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
		}

		#region "Methods"
		[global::Android.Runtime.Register ("addEvent", "(Lcom/prisatix/android/lifecycle/event/LifecycleEvent;)V", "GetAddEvent_Lcom_prisatix_android_lifecycle_event_LifecycleEvent_Handler:Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void AddEvent (global::Com.Prisatix.Android.Lifecycle.Event.LifecycleEvent p0);

		// This is bound as a method, not a bool property, because the descriptor returns an
		// AtomicBoolean object rather than the primitive Z. Compare IUserAction.IsFinalized, which
		// maps "()Z" straight to bool.
		[global::Android.Runtime.Register ("isFinalized", "()Ljava/util/concurrent/atomic/AtomicBoolean;", "GetIsFinalizedHandler:Com.Prisatix.Android.Lifecycle.Action.ILifecycleActionInvoker, Prisatix.Xamarin.Binding.Android")]
		global::Java.Util.Concurrent.Atomic.AtomicBoolean IsFinalized ();
		#endregion
	}
}
