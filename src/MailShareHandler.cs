using System;
using UnityEngine;
using BundleFramework.Sharing;

/// <summary>
/// Shares by handing title and message to the platform's mail app as a mailto: link.
/// </summary>
public class MailShareHandler : SharingMB, ISharingHandler
{
	public override ISharingHandler Handler { get { return this; } }

	public void Share(string title, string message)
	{
		Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString(title) + "&body=" + Uri.EscapeDataString(message));
	}
}
