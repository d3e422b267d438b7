/*
 * Opens a mailto link to the feedback address, with Feedback as its subject.
 */
using UnityEngine;

public static class AdNetworkID_Android
{
	public const string FeedbackMail = "feedback@example.com";

	public static void SendFeedbackMail()
	{
		Application.OpenURL("mailto:" + AdNetworkID_Android.FeedbackMail + "?subject=Feedback");
	}
}
