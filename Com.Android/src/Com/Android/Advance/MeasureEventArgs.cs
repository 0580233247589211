using System;

namespace Com.Android.Advance {
	/// <summary>
	/// Carries the value of IMeasureListener.OnDataReceived to the Measure event's handlers.
	/// </summary>
	public partial class MeasureEventArgs : global::System.EventArgs {

		public MeasureEventArgs (double p0)
		{
			this.p0 = p0;
		}

		double p0;
		public double P0 {
			get { return p0; }
		}
	}
}
