/*
 * Declares a Java listener for agent state changes, with five void callbacks. They report that the
 * agent started (with the Application and three configuration objects), that a new session started
 * with an int, that the server configuration changed, that a forced server id change occurred, and
 * that a session's status changed. Each callback is registered separately, so a managed
 * implementation must provide all five.
 */
namespace Prisatix.Xamarin.Binding.Android {

	/// <java-name>
	/// com/prisatix/android/agent/AgentStateListener
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/agent/AgentStateListener", "", "Prisatix.Xamarin.Binding.Android.IAgentStateListenerInvoker")]
	public interface IAgentStateListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// The descriptor's argument order, Application, Configuration, ServerConfiguration,
		/// PrivacyRules, matches p0 through p3. The three configuration types come from the
		/// Prisatix.Xamarin.Binding.Android.Conf namespace.
		/// </summary>
		[global::Android.Runtime.Register ("onAgentStarted", "(Landroid/app/Application;Lcom/prisatix/android/agent/conf/Configuration;Lcom/prisatix/android/agent/conf/ServerConfiguration;Lcom/prisatix/android/agent/conf/PrivacyRules;)V", "GetOnAgentStarted_Landroid_app_Application_Lcom_prisatix_android_agent_conf_Configuration_Lcom_prisatix_android_agent_conf_ServerConfiguration_Lcom_prisatix_android_agent_conf_PrivacyRules_Handler:Prisatix.Xamarin.Binding.Android.IAgentStateListenerInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnAgentStarted (global::Android.App.Application p0, global::Prisatix.Xamarin.Binding.Android.Conf.Configuration p1, global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration p2, global::Prisatix.Xamarin.Binding.Android.Conf.PrivacyRules p3);

		[global::Android.Runtime.Register ("onNewSessionStarted", "(Lcom/prisatix/android/agent/data/Session;I)V", "GetOnNewSessionStarted_Lcom_prisatix_android_agent_data_Session_IHandler:Prisatix.Xamarin.Binding.Android.IAgentStateListenerInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnNewSessionStarted (global::Prisatix.Xamarin.Binding.Android.Data.Session p0, int p1);

		[global::Android.Runtime.Register ("onServerConfigurationChanged", "(Lcom/prisatix/android/agent/conf/ServerConfiguration;)V", "GetOnServerConfigurationChanged_Lcom_prisatix_android_agent_conf_ServerConfiguration_Handler:Prisatix.Xamarin.Binding.Android.IAgentStateListenerInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnServerConfigurationChanged (global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration p0);

		/// <summary>
		/// This callback carries only an int, from "(I)V". No session or configuration object comes
		/// with it.
		/// </summary>
		[global::Android.Runtime.Register ("onServerIdForceChanged", "(I)V", "GetOnServerIdForceChanged_IHandler:Prisatix.Xamarin.Binding.Android.IAgentStateListenerInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnServerIdForceChanged (int p0);

		/// <summary>
		/// The descriptor pairs a Session with a ServerConfiguration. The same ServerConfiguration
		/// type also appears in OnAgentStarted and OnServerConfigurationChanged.
		/// </summary>
		[global::Android.Runtime.Register ("onSessionStatusChanged", "(Lcom/prisatix/android/agent/data/Session;Lcom/prisatix/android/agent/conf/ServerConfiguration;)V", "GetOnSessionStatusChanged_Lcom_prisatix_android_agent_data_Session_Lcom_prisatix_android_agent_conf_ServerConfiguration_Handler:Prisatix.Xamarin.Binding.Android.IAgentStateListenerInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnSessionStatusChanged (global::Prisatix.Xamarin.Binding.Android.Data.Session p0, global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration p1);
		#endregion
	}
}
