/*
 * Makes any View flash on tap. A TapGestureRecognizer added on attach runs Tapped, which, on the
 * main thread, fades the background to Colors.Gray2 and back in two ColorTo steps.
 */
using App3.Helpers;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class HighlightItemBehavior : BehaviorBase<View>
	{
		#region Fields

		private readonly TapGestureRecognizer _runner;

		bool _isAnimating;

		#endregion

		#region Constructor

		public HighlightItemBehavior()
		{
			_runner = new TapGestureRecognizer
			{
				Command = new Command(Tapped)
			};
		}

		#endregion

		#region Overrides

		protected override void OnAttachedTo(View bindable)
		{
			base.OnAttachedTo(bindable);

			AssociatedObject.GestureRecognizers.Add(_runner);
		}

		protected override void OnDetachingFrom(View bindable)
		{
			base.OnDetachingFrom(bindable);

			AssociatedObject.GestureRecognizers.Remove(_runner);
		}

		#endregion

		#region Private Methods

		private void Tapped(object obj)
		{
			// _isAnimating is set before the work is queued, so taps that arrive during the flash
			// are dropped instead of stacking animations.
			if (_isAnimating)
			{
				return;
			}
			else
			{
				_isAnimating = true;
				Device.BeginInvokeOnMainThread(async () =>
				{
					try
					{
						var oldColor = this.AssociatedObject.BackgroundColor;
						await this.AssociatedObject.ColorTo(
							oldColor, Colors.Gray2, c => this.AssociatedObject.BackgroundColor = c, 250);
						// Starts from the current BackgroundColor, which is Gray2 after the first
						// step, and returns to the saved oldColor.
						await this.AssociatedObject.ColorTo(this.AssociatedObject.BackgroundColor, oldColor, c => this.AssociatedObject.BackgroundColor = c, 250);
					}
					finally
					{
						// Cleared in finally so a failed animation does not leave the view
						// ignoring taps.
						_isAnimating = false;
					}
				});
			}
		}

		#endregion
	}
}
