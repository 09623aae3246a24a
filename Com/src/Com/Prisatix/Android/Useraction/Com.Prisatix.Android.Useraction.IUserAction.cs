/*
 * Declares two Java contracts: a user action and a factory that creates one from a name string and
 * a MeasurementPoint. Through the user action interface, C# code can read four values: whether the
 * action is finalized, a server id, a session and a tag id. It can also attach child segments,
 * report string values and start a timer in three forms. Properties have only getters, so every
 * change goes through the listed methods.
 */
namespace Com.Prisatix.Android.Useraction {

	/// <java-name>
	/// com/prisatix/android/useraction/UserAction
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/useraction/UserAction", "", "Com.Prisatix.Android.Useraction.IUserActionInvoker")]
	public interface IUserAction : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The descriptor "()Z" returns a primitive boolean, so this binds as a bool property.
		/// ILifecycleAction exposes a finalized state as a method returning AtomicBoolean instead.
		/// </summary>
		bool IsFinalized {
			[global::Android.Runtime.Register ("isFinalized", "()Z", "GetIsFinalizedHandler:Com.Prisatix.Android.Useraction.IUserActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
		}

		/// <summary>
		/// "()I" is a 32-bit Java int.
		/// </summary>
		int ServerId {
			[global::Android.Runtime.Register ("getServerId", "()I", "GetGetServerIdHandler:Com.Prisatix.Android.Useraction.IUserActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
		}

		global::Prisatix.Xamarin.Binding.Android.Data.Session Session {
			[global::Android.Runtime.Register ("getSession", "()Lcom/prisatix/android/agent/data/Session;", "GetGetSessionHandler:Com.Prisatix.Android.Useraction.IUserActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
		}

		/// <summary>
		/// "()J" is a 64-bit Java long, so the value maps to C# long rather than int.
		/// </summary>
		long TagId {
			[global::Android.Runtime.Register ("getTagId", "()J", "GetGetTagIdHandler:Com.Prisatix.Android.Useraction.IUserActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
		}

		#region "Methods"
		/// <summary>
		/// The parameter is the CustomSegment peer type from the binding namespace. The JNI
		/// descriptor names com/prisatix/android/agent/CustomSegment.
		/// </summary>
		[global::Android.Runtime.Register ("addChildEvent", "(Lcom/prisatix/android/agent/CustomSegment;)V", "GetAddChildEvent_Lcom_prisatix_android_agent_CustomSegment_Handler:Com.Prisatix.Android.Useraction.IUserActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void AddChildEvent (global::Prisatix.Xamarin.Binding.Android.CustomSegment p0);

		/// <summary>
		/// Only the String-and-String overload of reportValue is declared on this interface.
		/// Numeric values have to be converted to strings first, unlike IDTXAction, which also
		/// takes int, long and double.
		/// </summary>
		[global::Android.Runtime.Register ("reportValue", "(Ljava/lang/String;Ljava/lang/String;)V", "GetReportValue_Ljava_lang_String_Ljava_lang_String_Handler:Com.Prisatix.Android.Useraction.IUserActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void ReportValue (string p0, string p1);

		/// <summary>
		/// This overload and the next share the Java name startTimer. The runtime tells them apart
		/// only by descriptor: "()V" here and "(I)V" below.
		/// </summary>
		[global::Android.Runtime.Register ("startTimer", "()V", "GetStartTimerHandler:Com.Prisatix.Android.Useraction.IUserActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void StartTimer ();

		[global::Android.Runtime.Register ("startTimer", "(I)V", "GetStartTimer_IHandler:Com.Prisatix.Android.Useraction.IUserActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void StartTimer (int p0);

		/// <summary>
		/// This is a separate Java method from both startTimer overloads, with its own "()V"
		/// descriptor and handler.
		/// </summary>
		[global::Android.Runtime.Register ("startTimerIfNeeded", "()V", "GetStartTimerIfNeededHandler:Com.Prisatix.Android.Useraction.IUserActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void StartTimerIfNeeded ();
		#endregion
	}

	/// <java-name>
	/// com/prisatix/android/useraction/UserActionFactory
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/useraction/UserActionFactory", "", "Com.Prisatix.Android.Useraction.IUserActionFactoryInvoker")]
	public interface IUserActionFactory : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// The descriptor takes String and MeasurementPoint, matching p0 and p1, and returns a
		/// UserAction that surfaces as IUserAction.
		/// </summary>
		[global::Android.Runtime.Register ("createUserAction", "(Ljava/lang/String;Lcom/prisatix/android/agent/measurement/MeasurementPoint;)Lcom/prisatix/android/useraction/UserAction;", "GetCreateUserAction_Ljava_lang_String_Lcom_prisatix_android_agent_measurement_MeasurementPoint_Handler:Com.Prisatix.Android.Useraction.IUserActionFactoryInvoker, Prisatix.Xamarin.Binding.Android")]
		global::Com.Prisatix.Android.Useraction.IUserAction CreateUserAction (string p0, global::Com.Prisatix.Android.Agent.Measurement.MeasurementPoint p1);
		#endregion
	}
}
