// Stand-in for the Facebook / Google sign-in, share, store and pay SDK bridge (AldaLio.Android_OverseasSdkMgr): no user unless a test or the UNITY_SIGNIN_USER setting names one; unpaid unless a test sets it; shares fail.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AldaLio
{
	/// <summary>
	/// Answers come back 0.2 s later, the way the SDK's replies reach the game, to whichever callback is set by then.
	/// The callback delegate types and eLoginType are the game's own (src/AldaLio/SdkMgr.cs, another assembly), so the
	/// callbacks are held as Delegate (each takes one string) and the sign-in type as Enum.
	/// </summary>
	public class Android_OverseasSdkMgr : MonoBehaviour
	{
		static Android_OverseasSdkMgr s_Instance;
		static string s_SignInUser;
		static string s_PurchaseToken;
		static string s_PackageName;

		static Android_OverseasSdkMgr()
		{
			EngineHost.ResetStatics += () => { s_Instance = null; s_SignInUser = null; s_PurchaseToken = null; s_PackageName = null; };
		}

		/// <summary>For a test or the driver: the user id that sign-in and account binding hand back (null: sign-in fails, the SDK answers an empty id).</summary>
		public static void SetSignInUser(string userId) { s_SignInUser = userId; }

		/// <summary>The test's user, else the UNITY_SIGNIN_USER setting (unset or empty: none).</summary>
		static string SignInUser
		{
			get { string s = s_SignInUser ?? Environment.GetEnvironmentVariable("UNITY_SIGNIN_USER"); return string.IsNullOrEmpty(s) ? null : s; }
		}

		/// <summary>For a test: a purchase the store confirms (null token: unpaid, every order answers an error).
		/// When set, a payment answers "purchaseToken^packageName^orderId" and the delivery check answers "true^orderId".</summary>
		public static void SetPurchase(string purchaseToken, string packageName)
		{
			s_PurchaseToken = purchaseToken;
			s_PackageName = packageName;
		}

		public Delegate loginCallBack;
		public Delegate loginOutCallBack;
		public Delegate payCallBack;
		public Delegate payDisconnectCallBack;
		public Delegate paySuccess;
		public Delegate bindAccountCallBack;
		public Delegate faceBookShareCallBack;
		public Delegate shareGoogelCallBack;
		public Delegate screenFaceBookShareCallBack;

		[NonSerialized] readonly List<KeyValuePair<Func<Delegate>, string>> mAnswers = new List<KeyValuePair<Func<Delegate>, string>>();
		[NonSerialized] string mLastOrderId = "";

		/// <summary>The SDK object (made on first use and kept across level loads).</summary>
		public static Android_OverseasSdkMgr GetSingel()
		{
			if (s_Instance == null)
			{
				GameObject go = new GameObject("Android_OverseasSdkMgr");
				DontDestroyOnLoad(go);
				s_Instance = go.AddComponent<Android_OverseasSdkMgr>();
			}
			return s_Instance;
		}

		[NonSerialized] float mAnswerAt;

		/// <summary>Answers come after the SDK's own screen would close (0.2 s).</summary>
		void Answer(Func<Delegate> callback, string value) { mAnswers.Add(new KeyValuePair<Func<Delegate>, string>(callback, value)); mAnswerAt = Time.realtimeSinceStartup + 0.2f; }

		void Update()
		{
			if (mAnswers.Count == 0 || Time.realtimeSinceStartup < mAnswerAt) return;
			List<KeyValuePair<Func<Delegate>, string>> answers = new List<KeyValuePair<Func<Delegate>, string>>(mAnswers);
			mAnswers.Clear();
			foreach (KeyValuePair<Func<Delegate>, string> a in answers)
			{
				Delegate d = a.Key();
				if (d != null) d.DynamicInvoke(a.Value);
			}
		}

		/// <summary>Signs in with Facebook or Google: answers the set user's id, or an empty id (sign-in did not finish).</summary>
		public void Login(Enum type)
		{
			Debug.Log("SDK sign-in (" + type + "): " + (SignInUser != null ? "user " + SignInUser : "no user"));
			Answer(() => loginCallBack, SignInUser ?? string.Empty);
		}

		public void LogOut(Enum type)
		{
			Answer(() => loginOutCallBack, string.Empty);
		}

		/// <summary>Links the account to Facebook or Google: answers the set user's id, or an empty session (not authorised).</summary>
		public void Relatedaccount(Enum type)
		{
			Answer(() => bindAccountCallBack, SignInUser ?? string.Empty);
		}

		public void FaceBookShare()
		{
			Answer(() => faceBookShareCallBack, "error");
		}

		public void GoogelShare(string text, string url)
		{
			Answer(() => shareGoogelCallBack, "error");
		}

		public void ScreenFackbookShare(Texture2D pic, string url)
		{
			Answer(() => screenFaceBookShareCallBack, "error");
		}

		public void gotoGoogleStore(string url)
		{
			Debug.Log("SDK store page: " + url);
		}

		/// <summary>Buys the product for the order: unpaid ("error^orderId") unless a test set a purchase.</summary>
		public void Pay(string productId, string orderId)
		{
			mLastOrderId = orderId;
			Answer(() => payCallBack, PurchaseAnswer(orderId));
		}

		/// <summary>Finishes an order left open: the same answer as a payment.</summary>
		public void CompleteOder(string productId, string orderId)
		{
			mLastOrderId = orderId;
			Answer(() => payCallBack, PurchaseAnswer(orderId));
		}

		/// <summary>Confirms delivery of the last order: "true^orderId" only for a purchase a test set, else "false^orderId".</summary>
		public void PayIsSuccess()
		{
			Answer(() => paySuccess, (s_PurchaseToken != null ? "true^" : "false^") + mLastOrderId);
		}

		static string PurchaseAnswer(string orderId)
		{
			if (s_PurchaseToken == null) return "error^" + orderId;
			return s_PurchaseToken + "^" + s_PackageName + "^" + orderId;
		}
	}
}
