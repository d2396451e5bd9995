/*
 * Holds the source and id strings reported when an interstitial is shown.
 */
using System;

namespace ConfigUtility
{
	/// <summary>
	/// Ad loaded event arguments.
	/// </summary>
 	public class AdLoadedEventArgs : EventArgs
	{
		public string Source{ get; set; }
		public string Id{ get; set; }
	}
}
