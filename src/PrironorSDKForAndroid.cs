/*
 * Forwards game requests to the current Unity Android activity over JNI, calling a Java method of
 * the same name, or of the same name in lower-case for ShowToast, with the arguments unchanged.
 * The class is a lazily created singleton. GetInstance looks up the activity once and keeps it in
 * a static field that every other method reads, so GetInstance must run before any other call.
 * Only GetBindPhone and PermissionsNum hand a value back; the other methods return nothing to the
 * caller.
 */
using UnityEngine;
using XUPorterJSON;

public class PrironorSDKForAndroid
{
    /// <summary>
    /// Java UnityPlayer class handle, kept only so GetInstance can read its static currentActivity
    /// field.
    /// </summary>
    private static AndroidJavaClass unityPlayerClass;
    /// <summary>
    /// Shared by every instance method; nothing here refreshes it after GetInstance sets it, so a
    /// later change of the Android activity is not picked up.
    /// </summary>
    public static AndroidJavaObject currentActivity;
    private static AndroidJavaClass ADManagerClass;
    public PrironorSDKForAndroid() {
       
    }
    private static PrironorSDKForAndroid _instance = null;
    /// <summary>
    /// currentActivity is static and is set only here, on the first call. A PrironorSDKForAndroid
    /// made with the public constructor alone leaves it null, so calls must go through GetInstance.
    /// </summary>
    public static PrironorSDKForAndroid GetInstance() {
        if (_instance == null) {
            _instance = new PrironorSDKForAndroid();
            unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // GetStatic reads the Java static field currentActivity, the activity Unity is running
            // in, and wraps it as an AndroidJavaObject.
            currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject> ("currentActivity");
        }
        return _instance;
    }
    public void InitSDK(string key, string sercret){
        // AndroidJavaObject.Call finds the Java method by name and argument types, so the activity
        // must declare InitSDK(String, String) with exactly this name.
        currentActivity.Call("InitSDK", key, sercret);
    }
    public void PurchaseProduct(string productId)
    {
        currentActivity.Call("PurchaseProduct",productId);
    }
    public void ShowAchievements()
    {
        currentActivity.Call("ShowAchievements");
    }
    public void ShowLeaderBoard()
    {
        currentActivity.Call("ShowLeaderBoard");
    }
    public void CommitScoreLeaderBoard(int score)
    {
        // A C# int is passed as a Java int, so the Java method must take an int parameter for the
        // call to resolve.
        currentActivity.Call("CommitScoreLeaderBoard",score);
    }
    public void UnlockAchievements(string achievementId)
    {
        currentActivity.Call("UnlockAchievements",achievementId);
    }
    public void UnlockAchievementsSteps(string achievementId, int numStep)
    {
        // Argument order matters: the Java method is resolved as (String, int).
        currentActivity.Call("UnlockAchievementsSteps",achievementId,numStep);
    }
    public void QuitGame()
    {
        currentActivity.Call("QuitGame");
    }
    public  void GetProductInfo(string param)
    {
        currentActivity.Call("GetProductInfo",param);
    }

    //sdk 接口
    //手机号和用户名注册
    public void RegisterByUserName(string username, string pwd)
    {
        currentActivity.Call("RegisterByUserName",username, pwd);
    }
    public void RegisterByPhoneNumber(string phoneNum, string pwd, string verifyCode)
    {
        currentActivity.Call("RegisterByPhoneNumber",phoneNum, pwd, verifyCode);
    }
    //自动注册
    public void RegisterAutomatically()
    {
        currentActivity.Call("RegisterAutomatically");
    }
    //用户名登录
    public void LoginWithUserName(string username, string pwd)
    {
        currentActivity.Call("LoginWithUserName",username, pwd);
    }
    //通过设备信息登录
    public void LoginWithDeviceInfo()
    {
        currentActivity.Call("LoginWithDeviceInfo");
    }
    //自动登录
    public void LoginWithAutomatically()
    {
        currentActivity.Call("LoginWithAutomatically");
    }
    //游客登录
    public void LoginWithTourist()
    {
        currentActivity.Call("LoginWithTourist");
    }
    //获取验证码
    public void GetVerifyCode(int type, string phoneNum)
    {
        // The Java method is resolved as (int, String), so the type value goes first.
        currentActivity.Call("GetVerifyCode",type, phoneNum);
    }
    //登出账户
    public void Logout()
    {
        currentActivity.Call("Logout");
    }
    //密码重置
    public void ResetPwdByPhoneNumber(string phoneNum, string pwd, string verifyCode)
    {
        currentActivity.Call("ResetPwdByPhoneNumber",phoneNum, pwd, verifyCode);
    }
    //绑定手机号
    public void BindAccount(string phoneNum, string verifyCode)
    {
        currentActivity.Call("BindAccount",phoneNum, verifyCode);
    }
    //获取绑定的手机号
    public string GetBindPhone()
    {
        // Call<string> converts the Java String result back into a C# string.
        return currentActivity.Call<string>("GetBindPhone");
    }

    public void ShowToast(string msg){
        // The Java method name starts in lower-case here, unlike every other wrapper in this
        // class.
        currentActivity.Call("showToast",msg);
    }
    public void ShowGSD()
    {
        currentActivity.Call("ShowGSD");
    }

    //存档
    public void SaveData(string data)
    {
        currentActivity.Call("SaveData", data);
    }
    //获取存档
    public void GetData()
    {
        // Returns nothing directly; no saved data comes back through this call.
        currentActivity.Call("GetData");
    }

	//分享
	public void shareImage(string title,string msg,byte[] img){
		// The byte array is passed to Java as a byte[] argument.
		currentActivity.Call ("shareImage",title,msg,img);
	}
	//权限
	public int PermissionsNum(){
		// Call<int> turns the Java int result into the C# return value.
		return currentActivity.Call<int> ("PermissionsNum");
	}
	public void doRequestPermission(){
		currentActivity.Call ("doRequestPermission");
	}
	public void jumpToSetting(){
		currentActivity.Call ("jumpToSetting");	}
}
