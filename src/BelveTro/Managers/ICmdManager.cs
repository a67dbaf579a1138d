/*
 * Declares OnProcessFinished with the EventHandler signature, so an implementation's method can
 * subscribe directly to such events.
 */
using System;



namespace BelveTro.Managers
{
	public interface ICmdManager
	{
		void OnProcessFinished(object sender, EventArgs e);
	}
}
