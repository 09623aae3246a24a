/*
 * Declares the receiving side for ScreenMetrics: a Java listener with one void callback that
 * carries the same type IScreenMetricsCollector.CollectMetrics produces.
 */
namespace Com.Prisatix.Android.Lifecycle.Activitytracking.Metrics {

	/// <java-name>
	/// com/prisatix/android/lifecycle/activitytracking/metrics/ScreenMetricsListener
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/lifecycle/activitytracking/metrics/ScreenMetricsListener", "", "Com.Prisatix.Android.Lifecycle.Activitytracking.Metrics.IScreenMetricsListenerInvoker")]
	public interface IScreenMetricsListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// The descriptor takes a single ScreenMetrics object and returns V, so an implementation
		/// only consumes the metrics. p0 is bound as the managed peer type ScreenMetrics.
		/// </summary>
		[global::Android.Runtime.Register ("onScreenMetrics", "(Lcom/prisatix/android/lifecycle/activitytracking/metrics/ScreenMetrics;)V", "GetOnScreenMetrics_Lcom_prisatix_android_lifecycle_activitytracking_metrics_ScreenMetrics_Handler:Com.Prisatix.Android.Lifecycle.Activitytracking.Metrics.IScreenMetricsListenerInvoker, Prisatix.Xamarin.Binding.Android")]
		void OnScreenMetrics (global::Com.Prisatix.Android.Lifecycle.Activitytracking.Metrics.ScreenMetrics p0);
		#endregion
	}
}
