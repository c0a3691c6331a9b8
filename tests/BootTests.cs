/*
 * Boots the game through the test host and checks the start-up path. After four simulated seconds
 * the title screen stands with its level and player. The back key toggles the exit dialog, and a
 * missing permission holds loading until it is granted.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static TestHost;

public class BootTests
{

	[Fact]
	public void BootReachesTheTitleScreenAndTheBackKeyOpensTheExitDialog()
	{
		Boot(0f);
		Engine.Run(4f);
		StartUp s = StartUp.Instance;
		Assert.True(s.isLevelLoaded);
		Assert.False(s.splashGO.activeSelf);
		Assert.False(s.loadingUI.activeSelf);
		Assert.True(s.prepareUI.gameObject.activeInHierarchy);
		Assert.NotNull(LevelMgr.Instance);
		Assert.True(PlayerCtrl.Instance);
		Assert.NotNull(GameObject.Find("PrironorSDKManager"));
		Program.Command("key Escape");
		Assert.True(s.ExitUI.activeSelf);
		Program.Command("click Exit.Close");
		Assert.False(s.ExitUI.activeSelf);
		Assert.True(s.prepareUI.gameObject.activeInHierarchy);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MissingPermissionsHoldLoadingUntilGrantedOrShowTheEndNotice()
	{
		Boot(0f);
		// One permission is reported missing, so loading waits on the request tips.
		AndroidJavaObject.PermissionsNum = 1;
		Engine.Run(4f);
		StartUp s = StartUp.Instance;
		Assert.True(s.requestTips.activeSelf);
		Assert.False(s.isLevelLoaded);
		Program.Command("click Exit.requestPermission");
		Assert.True(s.requestEnd.activeSelf);
		Assert.False(s.requestTips.activeSelf);
		Engine.Run(2f);
		Assert.False(s.isLevelLoaded);

		Boot(0f);
		AndroidJavaObject.PermissionsNum = 1;
		Engine.Run(4f);
		// The permission is granted before the request is clicked, so the click lets loading
		// finish.
		AndroidJavaObject.PermissionsNum = 0;
		Program.Command("click Exit.requestPermission");
		Engine.Run(4f);
		Assert.True(StartUp.Instance.isLevelLoaded);
		Assert.True(StartUp.Instance.prepareUI.gameObject.activeInHierarchy);
		Assert.False(StartUp.Instance.requestTips.activeSelf);
	}
}
