/*
 * Asks the running Android activity, via raw JNI, to show or hide ads. Both methods fetch the
 * current activity from the Unity player class, look up a no-argument method on the ad activity
 * class, and call it only when the activity is of that class.
 */
using UnityEngine;
using System;

public class AdMobController
{
	public AdMobController()
	{
	}
		
	public void EnableAds()
	{

		// JNI calls need the calling thread attached to the Java VM.
		AndroidJNI.AttachCurrentThread();
		IntPtr class_UnityPlayer = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
	   	IntPtr field_this =	AndroidJNI.GetStaticFieldID(class_UnityPlayer, "currentActivity", "Landroid/app/Activity;");
		IntPtr localActivity = AndroidJNI.GetStaticObjectField(class_UnityPlayer, field_this);

		IntPtr class_admob = AndroidJNI.FindClass ("com/vellera/angryvirus/AdMobTestActivity");
		IntPtr method_EnableAds = AndroidJNI.GetMethodID (class_admob, "EnableAds", "()V");

		// Any other activity class makes the call a no-op.
		if(AndroidJNI.IsInstanceOf(localActivity,class_admob))
		{

			// The "()V" signature takes no arguments, so this array's contents go unused.
			jvalue[] array = new jvalue[1];

			AndroidJNI.CallVoidMethod(localActivity, method_EnableAds, array);
		}
	}

	public void DisableAds()
	{
		
		AndroidJNI.AttachCurrentThread();
		IntPtr class_UnityPlayer = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
		IntPtr field_this =	AndroidJNI.GetStaticFieldID(class_UnityPlayer, "currentActivity", "Landroid/app/Activity;");
		IntPtr localActivity = AndroidJNI.GetStaticObjectField(class_UnityPlayer, field_this);
		
		IntPtr class_admob = AndroidJNI.FindClass ("com/vellera/angryvirus/AdMobTestActivity");
		IntPtr method_DisableAds = AndroidJNI.GetMethodID (class_admob, "DisableAds", "()V");
		
		if(AndroidJNI.IsInstanceOf(localActivity,class_admob))
		{
			jvalue[] array = new jvalue[1];
			
			AndroidJNI.CallVoidMethod(localActivity, method_DisableAds, array);
		}
	}
}
