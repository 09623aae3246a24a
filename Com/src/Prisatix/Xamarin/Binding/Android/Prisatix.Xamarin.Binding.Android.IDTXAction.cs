/*
 * Declares the C# view of a Java action interface registered under the Java name
 * com/prisatix/android/agent/RALLATOAction. Its properties report whether the action is finished
 * and give two request tag strings. Its methods cancel or leave the action, report errors, events
 * and typed values, and tag an HttpURLConnection. All overloads that share a Java name are
 * separated only by their JNI descriptors.
 */
namespace Prisatix.Xamarin.Binding.Android {

	/// <java-name>
	/// com/prisatix/android/agent/RALLATOAction
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/agent/RALLATOAction", "", "Prisatix.Xamarin.Binding.Android.IDTXActionInvoker")]
	public interface IDTXAction : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// "()Z" binds this as a read-only bool property, not a method.
		/// </summary>
		bool IsFinished {
			[global::Android.Runtime.Register ("isFinished", "()Z", "GetIsFinishedHandler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
		}

		/// <summary>
		/// RequestTag and RequestTagHeader are separate Java getters, each returning its own string
		/// through "()Ljava/lang/String;".
		/// </summary>
		string RequestTag {
			[global::Android.Runtime.Register ("getRequestTag", "()Ljava/lang/String;", "GetGetRequestTagHandler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
		}

		string RequestTagHeader {
			[global::Android.Runtime.Register ("getRequestTagHeader", "()Ljava/lang/String;", "GetGetRequestTagHeaderHandler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")] get;
		}

		#region "Methods"
		/// <summary>
		/// Cancel and LeaveAction both have the "()V" shape; only their Java names, cancel and
		/// leaveAction, distinguish them.
		/// </summary>
		[global::Android.Runtime.Register ("cancel", "()V", "GetCancelHandler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void Cancel ();

		[global::Android.Runtime.Register ("leaveAction", "()V", "GetLeaveActionHandler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void LeaveAction ();

		/// <summary>
		/// The two reportError overloads differ in their second argument: an int here, from I, or a
		/// Java Throwable below. C# overload resolution picks between them from the argument's
		/// static type.
		/// </summary>
		[global::Android.Runtime.Register ("reportError", "(Ljava/lang/String;I)V", "GetReportError_Ljava_lang_String_IHandler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void ReportError (string p0, int p1);

		[global::Android.Runtime.Register ("reportError", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "GetReportError_Ljava_lang_String_Ljava_lang_Throwable_Handler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void ReportError (string p0, global::Java.Lang.Throwable p1);

		[global::Android.Runtime.Register ("reportEvent", "(Ljava/lang/String;)V", "GetReportEvent_Ljava_lang_String_Handler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void ReportEvent (string p0);

		/// <summary>
		/// Four reportValue overloads share one Java name, with second arguments D (double), I
		/// (int), String and J (long). For example, ReportValue("x", 5) binds to
		/// "(Ljava/lang/String;I)V", 5L to the J form and 5.0 to the D form.
		/// </summary>
		[global::Android.Runtime.Register ("reportValue", "(Ljava/lang/String;D)V", "GetReportValue_Ljava_lang_String_DHandler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void ReportValue (string p0, double p1);

		[global::Android.Runtime.Register ("reportValue", "(Ljava/lang/String;I)V", "GetReportValue_Ljava_lang_String_IHandler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void ReportValue (string p0, int p1);

		[global::Android.Runtime.Register ("reportValue", "(Ljava/lang/String;Ljava/lang/String;)V", "GetReportValue_Ljava_lang_String_Ljava_lang_String_Handler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void ReportValue (string p0, string p1);

		[global::Android.Runtime.Register ("reportValue", "(Ljava/lang/String;J)V", "GetReportValue_Ljava_lang_String_JHandler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void ReportValue (string p0, long p1);

		/// <summary>
		/// The Obsolete attribute makes the C# compiler warn at every call site, but the call still
		/// binds to the Java tagRequest method.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("tagRequest", "(Ljava/net/HttpURLConnection;)V", "GetTagRequest_Ljava_net_HttpURLConnection_Handler:Prisatix.Xamarin.Binding.Android.IDTXActionInvoker, Prisatix.Xamarin.Binding.Android")]
		void TagRequest (global::Java.Net.HttpURLConnection p0);
		#endregion
	}
}
