// Stand-in for the Java side of the game's Android SDK: the activity object that
// com.unity3d.player.UnityPlayer.currentActivity gives. It takes the Java method names the game
// calls and answers the way the SDK does, through UnitySendMessage(object name, method, text),
// delivered on the next frame (Engine.Later) to the GameObject of that name:
// - SDK start: InitSDK(key, secret) answers PrironorSDKManager.onSDKInitSuccess (onSDKInitFailed
//   without a key).
// - Ads, a plain ad service: aggregation_videoAd_init(key, "id1,id2,...") makes those video blocks
//   ready; aggregation_videoAd_isReady(id) tells whether id is one of them; aggregation_videoAd_show(id)
//   answers AggregationVideoAd.SetCallback "AggregationVideoAdCanSendReward,<id>" for a ready block
//   ("AggregationVideoAdCannotSendReward,<id>" otherwise). The interstitial is ready
//   (aggregation_InterstitalAd_proloadAd) once aggregation_InterstitalAd_init was called; showing it
//   shows nothing.
// - Store: GetProductInfo("id1;id2;...") answers PrironorSDKManager.ProductRequestSuccessful
//   "<count>;<id>;<price>;<title>;<description>;..." for each id listed, the price following from
//   the number the id ends with (that many cents, "$10.00" for ...1000; "$0.00" without one), title
//   and description the id's last dotted part. PurchaseProduct(id) answers PurchaseSuccess <id> only
//   while a test has set AndroidJavaObject.StorePays and the id was listed; otherwise PurchaseFail <id>.
// - Permissions: PermissionsNum gives AndroidJavaObject.PermissionsNum (0 unless set);
//   doRequestPermission answers PrironorSDKManager.onPermissionEnd with that number.
// - QuitGame calls Application.Quit. GetBindPhone gives "" (no phone bound). Share, toast, login,
//   registration, saves, achievements, leaderboard and the rest log a line and do nothing else.
// Any other name is logged and answers default.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
    internal sealed class AndroidSdkActivity : AndroidJavaObject
    {
        internal static readonly AndroidSdkActivity Current = new AndroidSdkActivity();

        private const string ManagerObject = "PrironorSDKManager";
        private const string VideoAdObject = "AggregationVideoAd";

        private readonly HashSet<string> videoBlocks = new HashSet<string>();
        private bool interstitialReady;
        private readonly HashSet<string> listedProducts = new HashSet<string>();

        private AndroidSdkActivity()
        {
        }

        internal void Clear()
        {
            videoBlocks.Clear();
            interstitialReady = false;
            listedProducts.Clear();
        }

        internal override object Invoke(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "InitSDK":
                    if (string.IsNullOrEmpty(Text(args, 0)))
                    {
                        UnitySendMessage(ManagerObject, "onSDKInitFailed", "no app key");
                    }
                    else
                    {
                        UnitySendMessage(ManagerObject, "onSDKInitSuccess", string.Empty);
                    }
                    return null;

                case "aggregation_videoAd_init":
                    foreach (string id in Split(Text(args, 1), ','))
                    {
                        videoBlocks.Add(id);
                    }
                    return null;
                case "aggregation_videoAd_isReady":
                    return VideoReady(Text(args, 0));
                case "aggregation_videoAd_show":
                    {
                        string id = Text(args, 0);
                        Debug.Log("Android SDK: video ad " + id + (VideoReady(id) ? " played to the end" : " is not ready"));
                        UnitySendMessage(VideoAdObject, "SetCallback",
                            (VideoReady(id) ? "AggregationVideoAdCanSendReward," : "AggregationVideoAdCannotSendReward,") + id);
                        return null;
                    }
                case "aggregation_InterstitalAd_init":
                    interstitialReady = true;
                    return null;
                case "aggregation_InterstitalAd_proloadAd":
                    return interstitialReady;
                case "aggregation_InterstitalAd_show":
                    Debug.Log("Android SDK: interstitial ad " + Text(args, 0) + " (nothing shown here)");
                    return null;

                case "GetProductInfo":
                    UnitySendMessage(ManagerObject, "ProductRequestSuccessful", ListProducts(Text(args, 0)));
                    return null;
                case "PurchaseProduct":
                    {
                        string id = Text(args, 0);
                        if (StorePays && id != null && listedProducts.Contains(id))
                        {
                            Debug.Log("Android SDK: store paid for " + id);
                            UnitySendMessage(ManagerObject, "PurchaseSuccess", id);
                        }
                        else
                        {
                            Debug.Log("Android SDK: store did not take payment for " + id);
                            UnitySendMessage(ManagerObject, "PurchaseFail", id);
                        }
                        return null;
                    }

                case "PermissionsNum":
                    return PermissionsNum;
                case "doRequestPermission":
                    UnitySendMessage(ManagerObject, "onPermissionEnd", PermissionsNum.ToString(CultureInfo.InvariantCulture));
                    return null;

                case "QuitGame":
                    Application.Quit();
                    return null;
                case "GetBindPhone":
                    return string.Empty;

                case "jumpToSetting":
                case "showToast":
                case "shareImage":
                case "ShowGSD":
                case "SaveData":
                case "GetData":
                case "ShowAchievements":
                case "ShowLeaderBoard":
                case "CommitScoreLeaderBoard":
                case "UnlockAchievements":
                case "UnlockAchievementsSteps":
                case "RegisterByUserName":
                case "RegisterByPhoneNumber":
                case "RegisterAutomatically":
                case "LoginWithUserName":
                case "LoginWithDeviceInfo":
                case "LoginWithAutomatically":
                case "LoginWithTourist":
                case "GetVerifyCode":
                case "Logout":
                case "ResetPwdByPhoneNumber":
                case "BindAccount":
                    Debug.Log("Android SDK: " + methodName + "(" + Describe(args) + ") (nothing shown here)");
                    return null;

                default:
                    return base.Invoke(methodName, args);
            }
        }

        private bool VideoReady(string blockId)
        {
            return blockId != null && videoBlocks.Contains(blockId);
        }

        // "<count>;<id>;<price>;<title>;<description>" repeated, for each distinct id in the request.
        private string ListProducts(string request)
        {
            List<string> ids = new List<string>();
            foreach (string id in Split(request, ';'))
            {
                if (!ids.Contains(id))
                {
                    ids.Add(id);
                }
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(ids.Count.ToString(CultureInfo.InvariantCulture));
            foreach (string id in ids)
            {
                listedProducts.Add(id);
                string name = id.Substring(id.LastIndexOf('.') + 1);
                sb.Append(';').Append(id);
                sb.Append(';').Append(Price(id));
                sb.Append(';').Append(name);
                sb.Append(';').Append(name);
            }
            return sb.ToString();
        }

        // The number the id ends with, read as cents.
        private static string Price(string id)
        {
            int start = id.Length;
            while (start > 0 && char.IsDigit(id[start - 1]))
            {
                start--;
            }
            decimal cents = 0m;
            string digits = id.Substring(start);
            if (digits.Length > 0)
            {
                // Past 18 digits only the last 18 count.
                if (digits.Length > 18)
                {
                    digits = digits.Substring(digits.Length - 18);
                }
                cents = decimal.Parse(digits, CultureInfo.InvariantCulture);
            }
            return "$" + (cents / 100m).ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static List<string> Split(string text, char separator)
        {
            List<string> parts = new List<string>();
            if (text == null)
            {
                return parts;
            }
            foreach (string part in text.Split(separator))
            {
                string trimmed = part.Trim();
                if (trimmed.Length > 0)
                {
                    parts.Add(trimmed);
                }
            }
            return parts;
        }

        private static string Text(object[] args, int index)
        {
            if (args == null || index >= args.Length || args[index] == null)
            {
                return null;
            }
            return Convert.ToString(args[index], CultureInfo.InvariantCulture);
        }

        private static string Describe(object[] args)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < args.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(", ");
                }
                byte[] bytes = args[i] as byte[];
                if (bytes != null)
                {
                    sb.Append(bytes.Length.ToString(CultureInfo.InvariantCulture)).Append(" bytes");
                }
                else
                {
                    sb.Append(Text(args, i) ?? "null");
                }
            }
            return sb.ToString();
        }

        // The SDK's way back into the game: the message reaches the named GameObject next frame.
        private static void UnitySendMessage(string objectName, string methodName, string message)
        {
            Engine.Later(() =>
            {
                GameObject receiver = GameObject.Find(objectName);
                if (receiver == null)
                {
                    Debug.LogWarning("UnitySendMessage: no GameObject " + objectName + " to receive " + methodName);
                    return;
                }
                receiver.SendMessage(methodName, message);
            });
        }
    }
}
