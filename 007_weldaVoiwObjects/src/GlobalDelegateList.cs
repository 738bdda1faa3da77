using System;

namespace weldaVo.iwObjects
{
	/// <summary>
	/// Server status change EventHandler
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void ServerStatusChange_EventHander(object sender, EventArgs e);
}
