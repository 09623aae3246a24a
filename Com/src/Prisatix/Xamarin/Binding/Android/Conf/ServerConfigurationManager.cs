/*
 * Wraps a Java server-configuration manager so managed code can create configurations from JSON, a
 * string map or stored JSON, fill a configuration builder from JSON sections, and turn a
 * configuration into a storable string. Each public method converts its managed arguments to JNI
 * values, calls the Java method of the same name virtually through the shared _members lookup,
 * then wraps or converts the Java result. Each paired static n_ method runs the reverse path when
 * Java calls that method on an object whose managed subclass overrides it. A Java peer must exist,
 * made by the public constructor or supplied to the protected one, before any method is called.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Prisatix.Xamarin.Binding.Android.Conf {

	/// <summary>
	/// <para>ServerConfigurationManager creates server configurations from JSON, key-value maps or stored data,</para>
	/// <para>parses the parts of a configuration and generates the storable form of a configuration.</para>
	/// </summary>
	[global::Android.Runtime.Register ("com/prisatix/android/agent/conf/ServerConfigurationManager", DoNotGenerateAcw=true)]
	public class ServerConfigurationManager : global::Java.Lang.Object, global::Prisatix.Xamarin.Binding.Android.Conf.IServerConfigurationParser {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.prisatix.android.agent.conf']/class[@name='ServerConfigurationManager']"
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/prisatix/android/agent/conf/ServerConfigurationManager", typeof (ServerConfigurationManager));

		/// <summary>
		/// Gives the JNI class reference of the bound Java class to other binding code in the
		/// assembly. It uses the same lookup as ThresholdClass.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden from the debugger and from ordinary IntelliSense because it is runtime plumbing
		/// rather than part of the configuration API.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the one static _members instance, so every wrapper of this type shares the
			// same cached Java method IDs, looked up by the "name.signature" strings passed to
			// InstanceMethods.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// The Java class handle that the base Java.Lang.Object associates with this binding
			// level, as opposed to the runtime type of a subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// The managed type paired with ThresholdClass, taken from _members, so both always
			// describe this binding level.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists. transfer decides whether
		/// this wrapper takes ownership of javaReference or leaves it with the caller.
		/// </summary>
		protected ServerConfigurationManager (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Binds the Java constructor that takes one string. The empty connector means Java cannot
		/// route this constructor to a managed override.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe ServerConfigurationManager (string? appIdEncoded) : 
				base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/lang/String;)V";

			// If a Java peer is already attached, for example when Java activates the object, no
			// second Java instance is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Makes a Java string local reference for the argument. The finally block deletes it
			// whether or not construction throws.
			IntPtr native_appIdEncoded = JNIEnv.NewString (appIdEncoded);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_appIdEncoded);
				// Allocates the Java object for the runtime type of this, which can be a managed
				// subclass, not just the bound class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Binds the new Java object to this wrapper and takes over its local reference.
				// This must come before FinishCreateInstance so this wrapper already has its
				// handle when the Java constructor runs.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the single string argument held in __args[0].
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Only the temporary argument string is released here. The instance handle now
				// belongs to this wrapper.
				JNIEnv.DeleteLocalRef (native_appIdEncoded);
			}
		}

		/// <summary>
		/// Cached delegate for the fromJSON callback. It stays null until Java first asks for the
		/// handler.
		/// </summary>
		static Delegate cb_fromJSON_Lcom_prisatix_android_agent_conf_ServerConfiguration_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on FromJSON. It builds the marshalling
		/// delegate once and returns the cached delegate on every later call.
		/// </summary>
		static Delegate GetFromJSON_Lcom_prisatix_android_agent_conf_ServerConfiguration_Ljava_lang_String_Handler ()
		{
			if (cb_fromJSON_Lcom_prisatix_android_agent_conf_ServerConfiguration_Ljava_lang_String_ == null)
				cb_fromJSON_Lcom_prisatix_android_agent_conf_ServerConfiguration_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_FromJSON_Lcom_prisatix_android_agent_conf_ServerConfiguration_Ljava_lang_String_);
			return cb_fromJSON_Lcom_prisatix_android_agent_conf_ServerConfiguration_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java invokes fromJSON on an object backed by a managed subclass, so that the
		/// subclass's FromJSON override takes effect.
		/// </summary>
		static IntPtr n_FromJSON_Lcom_prisatix_android_agent_conf_ServerConfiguration_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_oldServerConfig, IntPtr native_json)
		{
			// All incoming handles are wrapped with DoNotTransfer because Java still owns those
			// references for the length of the call.
			global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration? oldServerConfig = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration> (native_oldServerConfig, JniHandleOwnership.DoNotTransfer);
			string? json = JNIEnv.GetString (native_json, JniHandleOwnership.DoNotTransfer);
			// The managed result is handed back as a local reference that Java can use after this
			// method returns.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromJSON (oldServerConfig, json));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// The third Register argument names the connector method above. That is how a Java call to
		/// fromJSON reaches a managed override of this virtual method.
		/// </summary>
		[global::Android.Runtime.Register ("fromJSON", "(Lcom/prisatix/android/agent/conf/ServerConfiguration;Ljava/lang/String;)Lcom/prisatix/android/agent/conf/ServerConfiguration;", "GetFromJSON_Lcom_prisatix_android_agent_conf_ServerConfiguration_Ljava_lang_String_Handler")]
		public virtual unsafe global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration? FromJSON (global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration? oldServerConfig, string? json)
		{
			IntPtr native_json = JNIEnv.NewString (json);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null oldServerConfig is passed to Java as a null reference (IntPtr.Zero).
				// Otherwise the existing peer handle is passed without being copied or released.
				__args [0] = new JniArgumentValue ((oldServerConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) oldServerConfig).Handle);
				__args [1] = new JniArgumentValue (native_json);
				// Calls the Java method virtually, so a Java subclass implementation is the one
				// that runs.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("fromJSON.(Lcom/prisatix/android/agent/conf/ServerConfiguration;Ljava/lang/String;)Lcom/prisatix/android/agent/conf/ServerConfiguration;", this, __args);
				// Wraps the returned Java object and takes ownership of its local reference. A
				// null Java result gives a null ServerConfiguration.
				return global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the temporary JSON string. GC.KeepAlive keeps oldServerConfig reachable
				// until Java has finished with its handle, so finalization cannot release that
				// handle in the middle of the call.
				JNIEnv.DeleteLocalRef (native_json);
				GC.KeepAlive (oldServerConfig);
			}
		}

		/// <summary>
		/// Lazily filled cache for the fromMap callback delegate. It works the same way as the
		/// fromJSON cache.
		/// </summary>
		static Delegate cb_fromMap_Ljava_util_Map_Lcom_prisatix_android_agent_conf_AgentMode_;
#pragma warning disable 0169
		static Delegate GetFromMap_Ljava_util_Map_Lcom_prisatix_android_agent_conf_AgentMode_Handler ()
		{
			if (cb_fromMap_Ljava_util_Map_Lcom_prisatix_android_agent_conf_AgentMode_ == null)
				cb_fromMap_Ljava_util_Map_Lcom_prisatix_android_agent_conf_AgentMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_FromMap_Ljava_util_Map_Lcom_prisatix_android_agent_conf_AgentMode_);
			return cb_fromMap_Ljava_util_Map_Lcom_prisatix_android_agent_conf_AgentMode_;
		}

		/// <summary>
		/// Reverse path for fromMap. It turns the Java map and agent mode into managed values,
		/// calls the possibly overridden FromMap, and returns the result to Java.
		/// </summary>
		static IntPtr n_FromMap_Ljava_util_Map_Lcom_prisatix_android_agent_conf_AgentMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_keyValueConfig, IntPtr native_agentMode)
		{
			global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Presents the incoming java.util.Map as an IDictionary<string, string> without taking
			// ownership of the Java reference.
			global::System.Collections.Generic.IDictionary<string, string>? keyValueConfig = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_keyValueConfig, JniHandleOwnership.DoNotTransfer);
			global::Prisatix.Xamarin.Binding.Android.Conf.AgentMode? agentMode = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.AgentMode> (native_agentMode, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromMap (keyValueConfig, agentMode));
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("fromMap", "(Ljava/util/Map;Lcom/prisatix/android/agent/conf/AgentMode;)Lcom/prisatix/android/agent/conf/ServerConfiguration;", "GetFromMap_Ljava_util_Map_Lcom_prisatix_android_agent_conf_AgentMode_Handler")]
		public virtual unsafe global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration? FromMap (global::System.Collections.Generic.IDictionary<string, string>? keyValueConfig, global::Prisatix.Xamarin.Binding.Android.Conf.AgentMode? agentMode)
		{
			// Gets a local reference to a java.util.Map for the dictionary. The finally block
			// deletes it after the call.
			IntPtr native_keyValueConfig = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (keyValueConfig);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_keyValueConfig);
				// Slot 0 holds the map and slot 1 holds the agent mode. A null agentMode goes to
				// Java as a null reference.
				__args [1] = new JniArgumentValue ((agentMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) agentMode).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("fromMap.(Ljava/util/Map;Lcom/prisatix/android/agent/conf/AgentMode;)Lcom/prisatix/android/agent/conf/ServerConfiguration;", this, __args);
				// Takes ownership of the returned local reference. A null Java result becomes null
				// here.
				return global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes only the map reference made in this method, then keeps both managed
				// arguments alive until the Java call has returned.
				JNIEnv.DeleteLocalRef (native_keyValueConfig);
				GC.KeepAlive (keyValueConfig);
				GC.KeepAlive (agentMode);
			}
		}

		/// <summary>
		/// Cached delegate for the fromMemory callback, created on first use.
		/// </summary>
		static Delegate cb_fromMemory_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetFromMemory_Ljava_lang_String_Handler ()
		{
			if (cb_fromMemory_Ljava_lang_String_ == null)
				cb_fromMemory_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_FromMemory_Ljava_lang_String_);
			return cb_fromMemory_Ljava_lang_String_;
		}

		/// <summary>
		/// Reverse path for fromMemory. It copies the Java string into a managed string, calls the
		/// possibly overridden FromMemory, and returns the configuration as a local reference.
		/// </summary>
		static IntPtr n_FromMemory_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_json)
		{
			global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? json = JNIEnv.GetString (native_json, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromMemory (json));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Builds a configuration from a single JSON string, the same text form that
		/// GenerateStorableConfiguration returns. Unlike FromJSON, there is no earlier
		/// configuration to pass.
		/// </summary>
		[global::Android.Runtime.Register ("fromMemory", "(Ljava/lang/String;)Lcom/prisatix/android/agent/conf/ServerConfiguration;", "GetFromMemory_Ljava_lang_String_Handler")]
		public virtual unsafe global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration? FromMemory (string? json)
		{
			// The JSON is copied into a Java string that this method owns, so it is deleted in
			// finally.
			IntPtr native_json = JNIEnv.NewString (json);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_json);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("fromMemory.(Ljava/lang/String;)Lcom/prisatix/android/agent/conf/ServerConfiguration;", this, __args);
				// Wraps the Java result and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the string is released here. There are no managed wrapper arguments to keep
				// alive.
				JNIEnv.DeleteLocalRef (native_json);
			}
		}

		/// <summary>
		/// Cached delegate for the generateStorableConfiguration callback, filled by the connector
		/// below on first request.
		/// </summary>
		static Delegate? cb_generateStorableConfiguration_Lcom_prisatix_android_agent_conf_ServerConfiguration_;
#pragma warning disable 0169
		static Delegate GetGenerateStorableConfiguration_Lcom_prisatix_android_agent_conf_ServerConfiguration_Handler ()
		{
			if (cb_generateStorableConfiguration_Lcom_prisatix_android_agent_conf_ServerConfiguration_ == null)
				cb_generateStorableConfiguration_Lcom_prisatix_android_agent_conf_ServerConfiguration_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GenerateStorableConfiguration_Lcom_prisatix_android_agent_conf_ServerConfiguration_);
			return cb_generateStorableConfiguration_Lcom_prisatix_android_agent_conf_ServerConfiguration_;
		}

		/// <summary>
		/// Reverse path for generateStorableConfiguration. The managed override returns a .NET
		/// string, which must be turned into a new Java string for the caller.
		/// </summary>
		static IntPtr n_GenerateStorableConfiguration_Lcom_prisatix_android_agent_conf_ServerConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_serverConfig)
		{
			global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration? serverConfig = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration> (native_serverConfig, JniHandleOwnership.DoNotTransfer);
			// NewString creates the Java string that Java receives as the return value.
			IntPtr __ret = JNIEnv.NewString (__this.GenerateStorableConfiguration (serverConfig));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Turns a configuration into its storable string form. It is the counterpart of
		/// FromMemory, which reads that form back.
		/// </summary>
		[global::Android.Runtime.Register ("generateStorableConfiguration", "(Lcom/prisatix/android/agent/conf/ServerConfiguration;)Ljava/lang/String;", "GetGenerateStorableConfiguration_Lcom_prisatix_android_agent_conf_ServerConfiguration_Handler")]
		public virtual unsafe string? GenerateStorableConfiguration (global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration? serverConfig)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One argument slot. A null serverConfig is passed as a null Java reference.
				__args [0] = new JniArgumentValue ((serverConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) serverConfig).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("generateStorableConfiguration.(Lcom/prisatix/android/agent/conf/ServerConfiguration;)Ljava/lang/String;", this, __args);
				// Copies the Java string into a managed string and releases its local reference in
				// the same step.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps serverConfig from being collected while Java still uses its handle.
				GC.KeepAlive (serverConfig);
			}
		}

		/// <summary>
		/// Cached delegate for the parseAppConfigV3 callback. This callback and the two that follow
		/// return nothing.
		/// </summary>
		static Delegate cb_parseAppConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetParseAppConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_Handler ()
		{
			if (cb_parseAppConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_ == null)
				cb_parseAppConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_ParseAppConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_);
			return cb_parseAppConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Reverse path for parseAppConfigV3. It wraps the builder and the JSON object without
		/// ownership and calls the possibly overridden managed method. There is no return value to
		/// marshal.
		/// </summary>
		static void n_ParseAppConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_configuration, IntPtr native_appConfigJson)
		{
			global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration.Builder? configuration = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration.Builder> (native_configuration, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject? appConfigJson = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_appConfigJson, JniHandleOwnership.DoNotTransfer);
			// Any change the override makes lands on the Java builder passed in, because
			// configuration wraps that same Java object.
			__this.ParseAppConfigV3 (configuration, appConfigJson);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads one JSON section into the given builder instead of returning a new configuration.
		/// A caller sees the effect only through the builder it passed.
		/// </summary>
		[global::Android.Runtime.Register ("parseAppConfigV3", "(Lcom/prisatix/android/agent/conf/ServerConfiguration$Builder;Lorg/json/JSONObject;)V", "GetParseAppConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void ParseAppConfigV3 (global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration.Builder? configuration, global::Org.Json.JSONObject? appConfigJson)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((configuration == null) ? IntPtr.Zero : ((global::Java.Lang.Object) configuration).Handle);
				__args [1] = new JniArgumentValue ((appConfigJson == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appConfigJson).Handle);
				// Void virtual call. Both arguments are existing peer handles, so there are no
				// temporary references to delete afterwards.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("parseAppConfigV3.(Lcom/prisatix/android/agent/conf/ServerConfiguration$Builder;Lorg/json/JSONObject;)V", this, __args);
			} finally {
				GC.KeepAlive (configuration);
				GC.KeepAlive (appConfigJson);
			}
		}

		/// <summary>
		/// Cached delegate for the parseDynamicConfigV3 callback. It has the same shape as the
		/// parseAppConfigV3 one.
		/// </summary>
		static Delegate cb_parseDynamicConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetParseDynamicConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_Handler ()
		{
			if (cb_parseDynamicConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_ == null)
				cb_parseDynamicConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_ParseDynamicConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_);
			return cb_parseDynamicConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Reverse path for parseDynamicConfigV3. It works like the parseAppConfigV3 callback, with
		/// dynamicConfigJson as the JSON section.
		/// </summary>
		static void n_ParseDynamicConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_configuration, IntPtr native_dynamicConfigJson)
		{
			global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration.Builder? configuration = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration.Builder> (native_configuration, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject? dynamicConfigJson = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_dynamicConfigJson, JniHandleOwnership.DoNotTransfer);
			__this.ParseDynamicConfigV3 (configuration, dynamicConfigJson);
		}
#pragma warning restore 0169

		/// <summary>
		/// Applies the dynamic JSON section to the builder. As with ParseAppConfigV3, the only
		/// output is the change made to configuration.
		/// </summary>
		[global::Android.Runtime.Register ("parseDynamicConfigV3", "(Lcom/prisatix/android/agent/conf/ServerConfiguration$Builder;Lorg/json/JSONObject;)V", "GetParseDynamicConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void ParseDynamicConfigV3 (global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration.Builder? configuration, global::Org.Json.JSONObject? dynamicConfigJson)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((configuration == null) ? IntPtr.Zero : ((global::Java.Lang.Object) configuration).Handle);
				__args [1] = new JniArgumentValue ((dynamicConfigJson == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dynamicConfigJson).Handle);
				// Both handles belong to their wrappers, so the finally block only keeps those
				// wrappers alive until the call returns.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("parseDynamicConfigV3.(Lcom/prisatix/android/agent/conf/ServerConfiguration$Builder;Lorg/json/JSONObject;)V", this, __args);
			} finally {
				GC.KeepAlive (configuration);
				GC.KeepAlive (dynamicConfigJson);
			}
		}

		/// <summary>
		/// Cached delegate for the parseMobileAgentConfigV3 callback, created once by its
		/// connector.
		/// </summary>
		static Delegate cb_parseMobileAgentConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetParseMobileAgentConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_Handler ()
		{
			if (cb_parseMobileAgentConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_ == null)
				cb_parseMobileAgentConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_ParseMobileAgentConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_);
			return cb_parseMobileAgentConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Reverse path for parseMobileAgentConfigV3. It wraps the builder and the agent JSON
		/// object, then calls the possibly overridden managed method.
		/// </summary>
		static void n_ParseMobileAgentConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_configuration, IntPtr native_agentJsonObject)
		{
			global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration.Builder? configuration = global::Java.Lang.Object.GetObject<global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration.Builder> (native_configuration, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject? agentJsonObject = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_agentJsonObject, JniHandleOwnership.DoNotTransfer);
			__this.ParseMobileAgentConfigV3 (configuration, agentJsonObject);
		}
#pragma warning restore 0169

		/// <summary>
		/// Applies the mobile-agent JSON section to the builder, using the same argument layout and
		/// ownership rules as the other two parse methods.
		/// </summary>
		[global::Android.Runtime.Register ("parseMobileAgentConfigV3", "(Lcom/prisatix/android/agent/conf/ServerConfiguration$Builder;Lorg/json/JSONObject;)V", "GetParseMobileAgentConfigV3_Lcom_prisatix_android_agent_conf_ServerConfiguration_Builder_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void ParseMobileAgentConfigV3 (global::Prisatix.Xamarin.Binding.Android.Conf.ServerConfiguration.Builder? configuration, global::Org.Json.JSONObject? agentJsonObject)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((configuration == null) ? IntPtr.Zero : ((global::Java.Lang.Object) configuration).Handle);
				__args [1] = new JniArgumentValue ((agentJsonObject == null) ? IntPtr.Zero : ((global::Java.Lang.Object) agentJsonObject).Handle);
				// A null configuration or agentJsonObject is passed to Java as a null reference.
				// How Java handles that null is decided inside the Java method.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("parseMobileAgentConfigV3.(Lcom/prisatix/android/agent/conf/ServerConfiguration$Builder;Lorg/json/JSONObject;)V", this, __args);
			} finally {
				GC.KeepAlive (configuration);
				GC.KeepAlive (agentJsonObject);
			}
		}

	}
}
