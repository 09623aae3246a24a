/*
 * Declares a Java contract that takes an Android Activity and returns a ScreenMetrics object.
 * Either Java or a managed implementation can supply the collection logic, using the handler
 * registered on IScreenMetricsCollectorInvoker.
 */
namespace Com.Prisatix.Android.Lifecycle.Activitytracking.Metrics {

	/// <java-name>
	/// com/prisatix/android/lifecycle/activitytracking/metrics/ScreenMetricsCollector
	/// </java-name>
	[global::Android.Runtime.Register ("com/prisatix/android/lifecycle/activitytracking/metrics/ScreenMetricsCollector", "", "Com.Prisatix.Android.Lifecycle.Activitytracking.Metrics.IScreenMetricsCollectorInvoker")]
	public interface IScreenMetricsCollector : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		#region "Methods"
		/// <summary>
		/// Unlike the listeners nearby, this call returns a value. The descriptor ends in the
		/// ScreenMetrics type, so whatever a managed implementation returns is passed back to the
		/// Java caller.
		/// </summary>
		[global::Android.Runtime.Register ("collectMetrics", "(Landroid/app/Activity;)Lcom/prisatix/android/lifecycle/activitytracking/metrics/ScreenMetrics;", "GetCollectMetrics_Landroid_app_Activity_Handler:Com.Prisatix.Android.Lifecycle.Activitytracking.Metrics.IScreenMetricsCollectorInvoker, Prisatix.Xamarin.Binding.Android")]
		global::Com.Prisatix.Android.Lifecycle.Activitytracking.Metrics.ScreenMetrics CollectMetrics (global::Android.App.Activity p0);
		#endregion
	}
}
