/*
 * Drives the game's menus as a player would, through the test host's commands. A click names an
 * object and its handler, a wait lets simulated seconds pass, and a scroll moves the select
 * screen's scrollbar. Answers of the store, ad and sign-in services come as the SDK's messages or
 * through the AndroidJavaObject switches. The first tests follow each screen's job. The later ones
 * pin down rules such as the gift range, the award interval, the capsule draw, product and restore
 * replies and the language columns, several of them on tables opened without booting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Tuner;
using Tuner.Data;
using Tuner.Event;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestHost;

/// <summary>
/// The menu jobs, each from the screen it sits on, with the SDK stand-ins answering; then their rules.
/// </summary>
public class MenuTests
{

	/// <summary>Drags the select screen's scrollbar onto the character at that list index.</summary>
	static void ScrollTo(int index)
	{
		// Positions run evenly over the list, with index 0 at 0 and the last index at 1. With 12
		// characters, for example, index 7 is 7/11, about 0.636.
		float value = (float)index / (StartUp.Instance.selectVIEW.list.Count - 1);
		// R formatting with the invariant culture writes the float so that it parses back exactly.
		// The wait gives the view time to settle on the nearest item.
		Cmd("scroll " + value.ToString("R", CultureInfo.InvariantCulture), "wait 0.2");
	}

	static string TextOf(Component screen, string child) { return GUtil.FindGameObjectInChildren(child, screen.transform).GetComponent<Text>().text; }

	static int Gold { get { return DataPool.Instance.Gold; } }

	static TDStruct.character[] Characters() { return TDRoot.Instance.getTable("character").GetAllStruct<TDStruct.character>(); }

	/// <summary>An answer of the SDK's Java side, as its UnitySendMessage delivers it.</summary>
	static void SdkAnswers(string objectName, string method, string text) { GameObject.Find(objectName).SendMessage(method, text); }

	/// <summary>Opens one table of the shipped data without booting.</summary>
	static void OpenShippedTable(string name)
	{
		TDRoot.Instance.Open(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "assets", "bytes", name + ".byte")), name);
	}

	sealed class LogCapture : IDisposable
	{
		public readonly List<string> Lines = new List<string>();
		/// <summary>
		/// The earlier logger is read when the object is made, before the constructor replaces
		/// Engine.Log, so Dispose puts it back. Used in a using block, the logger is restored even
		/// when an assertion throws.
		/// </summary>
		readonly Action<string> previous = Engine.Log;

		public LogCapture() { Engine.Log = Lines.Add; }

		public void Dispose() { Engine.Log = previous; }
	}

	// ---- the jobs ----

	[Fact]
	public void SelectListsTheTableChoosesTheNearestShowsItsButtonAndSelectItOrCloseRestarts()
	{
		StartUp s = Boot(4f);
		TDStruct.character[] rows = Characters();
		// Marks the third character as owned, through its hasactor key, before the screen is
		// opened.
		PlayerPrefs.SetInt("hasactor" + rows[2].ID, 1);
		// Closing the select screen goes back to the title screen after its 1.5 second wait.
		Cmd("click title_select.select", "wait 1", "click SelectUI.Close", "wait 1.5");
		Assert.True(s.prepareUI.gameObject.activeSelf);
		Assert.False(s.selectUI.gameObject.activeSelf);

		Cmd("click title_select.select", "wait 1");
		Assert.True(s.selectUI.gameObject.activeSelf);
		Assert.False(s.prepareUI.gameObject.activeSelf);
		// The list holds every character in table order, and the one with ID 1 is selected first.
		Assert.Equal(rows.Select(r => r.ID), s.selectVIEW.list.Select(i => i.mData.ID));
		Assert.Equal(1, s.selectVIEW.GetSelectingId());

		// Character 7 is not owned here, so the buy button and its price show instead of the
		// select button.
		ScrollTo(7);
		Assert.Equal(rows[7].ID, s.selectVIEW.GetSelectingId());
		Assert.Equal(LanguageText.GetLanguageText(rows[7].Name), TextOf(s.selectUI, "name"));
		Assert.Equal(GUtil.GetLanguageString(rows[7].Description), TextOf(s.selectUI, "description"));
		Assert.True(s.selectUI.buyBtn.activeSelf);
		Assert.False(s.selectUI.selectBtn.activeSelf);
		Assert.Equal(rows[7].gold.ToString(), s.selectUI.needGold.text);

		ScrollTo(2);
		Assert.True(s.selectUI.selectBtn.activeSelf);
		Assert.False(s.selectUI.buyBtn.activeSelf);
		// Selecting saves the choice in both DataPool and PlayerPrefs and takes the level from the
		// row's LevelID, then returns to the title screen.
		Cmd("click SelectUI.SelectIt", "wait 1.5");
		Assert.Equal(rows[2].ID, DataPool.Instance.UsingPlayerId);
		Assert.Equal(rows[2].ID, PlayerPrefs.GetInt("UsingPlayerId"));
		Assert.Equal(rows[2].LevelID, DataPool.Instance.LevelTypeId);
		Assert.True(s.prepareUI.gameObject.activeSelf);
		Assert.False(s.selectUI.gameObject.activeSelf);

		// Filled again, the list replaces its items.
		s.selectVIEW.Refresh();
		// Destroyed items go at the next Step, so after it there is one item per character rather
		// than two sets.
		Engine.Step();
		Assert.Equal(rows.Length, Engine.Objects.Count(go => go.GetComponent<SelectActorItem>() != null));
	}

	[Fact]
	public void BuyItOwnsTheCharacterWhenTheGoldCoversItElseShowsTheMessageAndChargesNothing()
	{
		StartUp s = Boot(4f);
		TDStruct.character[] rows = Characters();
		// Gold is set to the price plus 100, so a successful buy leaves exactly 100.
		PlayerPrefs.SetInt("gold", rows[7].gold + 100);
		Cmd("click title_select.select", "wait 1");
		ScrollTo(7);
		Cmd("click buy_it.BuyIt");
		Assert.Equal(1, PlayerPrefs.GetInt("hasactor" + rows[7].ID));
		Assert.Equal(100, Gold);
		Assert.True(s.selectUI.selectBtn.activeSelf);
		Assert.False(s.messageUI.gameObject.activeSelf);

		// The test relies on character 10 costing more than the 100 left, so this buy fails.
		ScrollTo(10);
		Cmd("click buy_it.BuyIt");
		Assert.True(s.messageUI.gameObject.activeSelf);
		Assert.Equal(100, Gold);
		Assert.Equal(0, PlayerPrefs.GetInt("hasactor" + rows[10].ID));
		Assert.True(s.selectUI.buyBtn.activeSelf);
	}

	[Fact]
	public void InAppPurchasesShowTheStorePricesGrantNothingUnpaidAndGoldOrTheCharacterWhenPaid()
	{
		StartUp s = Boot(4f);
		PlayerPrefs.SetInt("gold", 100);
		// With StorePays off, buying 1000 gold grants nothing; once it is on, 100 becomes 1100.
		Cmd("click GetGold_Btn.OpenBuyGoldUI", "click buygoldUI.buy1000", "wait 0.1");
		Assert.Equal(100, Gold);
		AndroidJavaObject.StorePays = true;
		Cmd("click buygoldUI.buy1000", "wait 0.1");
		Assert.Equal(1100, Gold);
		AndroidJavaObject.StorePays = false;

		// The first character whose buyType column is 1 is sold through the store rather than for
		// gold.
		int iap = Array.FindIndex(Characters(), c => c.buyType_0_gold_1_Iap == 1);
		int id = Characters()[iap].ID;
		Cmd("click buygold_Close.Close", "click title_select.select", "wait 1");
		ScrollTo(iap);
		Assert.True(s.selectUI.iapBtn.activeSelf);
		Assert.NotEmpty(s.selectUI.IapText.text);
		// The button shows the store's formatted price for that character's product.
		Assert.Equal(PurchaseManager.me.GetActorProductInfo(id).formattedPrice, s.selectUI.IapText.text);
		Cmd("click SelectUI.IapBuy", "wait 0.1");
		// An unpaid purchase leaves the character unowned and the store button in place.
		Assert.Equal(0, PlayerPrefs.GetInt("hasactor" + id));
		Assert.True(s.selectUI.iapBtn.activeSelf);

		AndroidJavaObject.StorePays = true;
		Cmd("click SelectUI.IapBuy", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("hasactor" + id));
		Assert.True(s.selectUI.selectBtn.activeSelf);
		Assert.False(s.selectUI.iapBtn.activeSelf);
	}

	[Fact]
	public void RestoreShowsTheLoadingAndAFailedAnswerHidesItWithItsMessage()
	{
		StartUp s = Boot(4f);
		Cmd("click PrepareUI.OpenSetting", "click SettingUI.Restore");
		Assert.True(s.RestoreLoading.activeSelf);
		using (LogCapture log = new LogCapture())
		{
			// The SDK answers by object and method name. RestoreFail on PrironorSDKManager hides
			// the loading and logs a native message ending in Restore Failed!
			SdkAnswers("PrironorSDKManager", "RestoreFail", "");
			Assert.False(s.RestoreLoading.activeSelf);
			Assert.Contains(log.Lines, l => l.StartsWith("MobileNativeMessage: ") && l.EndsWith("Restore Failed!"));
		}
	}

	[Fact]
	public void TryingACharacterForAnAdGivesThreeTriesMakesItTheOneInUseAndRestarts()
	{
		// 5.1 seconds of boot puts the first ad request more than five seconds after start.
		StartUp s = Boot(5.1f);
		TDStruct.character[] rows = Characters();
		Cmd("click title_select.select", "wait 1");
		ScrollTo(7);
		Assert.True(s.selectUI.tryActorBtn.gameObject.activeSelf);
		Cmd("click SelectUI.TryAcotr", "wait 1.5");
		// An ad try grants three tries and makes the character the one in use. The title screen
		// shows the count as language string 49 followed by X 3.
		Assert.Equal(3, DataPool.Instance.GetTryNumber(rows[7].ID));
		Assert.Equal(rows[7].ID, DataPool.Instance.UsingPlayerId);
		Assert.Equal(rows[7].ID, PlayerPrefs.GetInt("UsingPlayerId"));
		Assert.True(s.prepareUI.gameObject.activeSelf);
		Assert.Equal(GUtil.GetLanguageString(49) + " X 3", s.prepareUI.TryNumberTxt.text);

		// Closing the relive screen moves on to the results screen, which offers a character to
		// try.
		s.reliveUI.GetComponent<reliveUI>().closeReliveUI();
		int tryId = s.clearingUI.TryId;
		Assert.NotEqual(0, tryId);
		// An ad asked for within five seconds of the last one is not shown.
		Cmd("click ClearingUI.TryAcotr", "wait 1.5");
		Assert.Equal(0, DataPool.Instance.GetTryNumber(tryId));
		Assert.True(s.clearingUI.gameObject.activeSelf);
		// Five seconds later the same request is shown and grants three tries of that character.
		Cmd("wait 5", "click ClearingUI.TryAcotr", "wait 1.5");
		Assert.Equal(3, DataPool.Instance.GetTryNumber(tryId));
		Assert.Equal(tryId, DataPool.Instance.UsingPlayerId);
		Assert.True(s.prepareUI.gameObject.activeSelf);
		Assert.False(s.clearingUI.gameObject.activeSelf);
	}

	[Fact]
	public void TheGiftOpensTheBallCreditsItInFullAndTheFreeGoldWaitsForTheNextInterval()
	{
		StartUp s = Boot(5.1f);
		PlayerPrefs.SetInt("gold", 30);
		int times = DataPool.Instance.AwardTimes();
		Cmd("click PrepareUI.OpenGift", "wait 0.1");
		Assert.True(s.giftUI.activeSelf);
		Assert.False(s.prepareUI.gameObject.activeSelf);
		int gift = s.giftVIEW.gift;
		// With 30 gold the gift lies between 70 and 99, because the floor is 100 minus the gold,
		// as the rules test below spells out.
		Assert.InRange(gift, 70, 99);
		Cmd("click GiftViewUI.PressGoButton", "wait 4");
		// After four seconds the whole gift is credited and the count shows the number and a
		// space. The award count rises by one, and the next free gold must wait for the interval.
		Assert.Equal(30 + gift, Gold);
		Assert.Equal(gift + " ", s.giftVIEW.txtNum.text);
		Assert.True(s.giftVIEW.okBtn.activeSelf);
		Assert.Equal(times + 1, DataPool.Instance.AwardTimes());
		Assert.InRange((DateTime.Now - DataPool.Instance.LastAwardTime()).TotalSeconds, 0, 60);
		Assert.False(DataPool.Instance.IsCanAward());

		// The results screen offers the countdown instead of the free gold, and it shows the time left.
		Cmd("click GiftViewUI.Close", "wait 1.5");
		DataPool.Instance.DieCount = 2;
		ClearingUI clearing = s.clearingUI;
		// Seeds 0 to 49 are tried until ResetFunction picks the countdown. While the award is not
		// due, no seed may pick the free gold.
		for (int seed = 0; seed < 50 && clearing.function != clearing.func_freetime.gameObject; seed++)
		{
			UnityEngine.Random.InitState(seed);
			clearing.ResetFunction();
			Assert.NotEqual(clearing.func_freegold.gameObject, clearing.function);
		}
		Assert.Equal(clearing.func_freetime.gameObject, clearing.function);
		clearing.gameObject.SetActive(true);
		// One second of running fills the countdown text. The minutes are accepted as the interval
		// or one less, since some seconds have already passed.
		Engine.Run(1f);
		int minutes = DataPool.Instance.getAwardInterval();
		string[] left = new[] { minutes - 1, minutes }.Select(m => GUtil.GetLanguageString(77).Replace("{time}", "0H " + m + "M")).ToArray();
		Assert.Contains(clearing.func_freetime.GetComponent<Text>().text, left);

		Cmd("click ClearingUI.OpenGift", "wait 0.1");
		Assert.True(s.giftUI.activeSelf);
		Assert.False(clearing.gameObject.activeSelf);
		Assert.True(s.giftUI.GetComponent<GiftViewUI>().gobackbtn.activeSelf);

		// The view, once gone, puts the game's lighting back.
		Assert.Equal("lighting0(Clone)", LevelMgr.Instance.lighting.name);
		UnityEngine.Object.Destroy(s.giftVIEW.gameObject);
		Engine.Step();
		Assert.NotEqual("lighting0(Clone)", LevelMgr.Instance.lighting.name);
	}

	[Fact]
	public void TheCapsuleChargesAHundredGrantsAnUnownedListedCharacterOrSendsToTheShopAndReturns()
	{
		StartUp s = Boot(4f);
		PlayerPrefs.SetInt("gold", 150);
		Cmd("click title_select.select", "wait 1", "click SelectUI.OpenThomas", "wait 1");
		Assert.True(s.thomasUI.activeSelf);
		Assert.False(s.selectUI.gameObject.activeSelf);
		// A draw costs 100, so 150 becomes 50 at once.
		Cmd("click ThomasUI.PressGoButton", "wait 0.1");
		Assert.Equal(50, Gold);
		// Three seconds later the capsule closes, and the select screen selects the character won.
		// That character is in the Constants list and is now owned.
		Cmd("wait 3");
		Assert.False(s.thomasUI.activeSelf);
		Assert.True(s.selectUI.gameObject.activeSelf);
		int got = s.selectVIEW.GetSelectingId();
		TDStruct.Constants listed = TDRoot.Instance.getTable("Constants").GetStruct<TDStruct.Constants>(1);
		Assert.Contains(got.ToString(), listed.Value.Split(','));
		Assert.Equal(1, PlayerPrefs.GetInt("hasactor" + got));
		Assert.True(s.selectUI.selectBtn.activeSelf);

		// With only 50 gold, the draw sends the player to the gold shop. Closing the shop brings
		// the capsule back and charges nothing.
		Cmd("click SelectUI.OpenThomas", "wait 1", "click ThomasUI.PressGoButton");
		Assert.True(s.buyGoldUI.activeSelf);
		Assert.False(s.thomasUI.activeSelf);
		Cmd("click buygold_Close.Close");
		Assert.True(s.thomasUI.activeSelf);
		Assert.True(s.thomasView.gameObject.activeSelf);
		Assert.Equal(50, Gold);
		Cmd("click ThomasUI.ReStart", "wait 1");
		Assert.True(s.selectUI.gameObject.activeSelf);
		Assert.False(s.thomasUI.activeSelf);

		Cmd("click SelectUI.Close", "wait 1.5");
		s.reliveUI.GetComponent<reliveUI>().closeReliveUI();
		Cmd("click ClearingUI.OpenThomas", "wait 1", "click ThomasUI.ReStart", "wait 1");
		Assert.True(s.clearingUI.gameObject.activeSelf);
		Assert.False(s.thomasUI.activeSelf);
	}

	[Fact]
	public void TheGoldShopShowsThePricesItsFreeCoinsAdOpensTheGiftAndClosingRestoresTheTitle()
	{
		StartUp s = Boot(5.1f);
		Cmd("click GetGold_Btn.OpenBuyGoldUI");
		Assert.True(s.buyGoldUI.activeSelf);
		Assert.False(s.prepareUI.gameObject.activeSelf);
		buygoldUI shop = s.buyGoldUI.GetComponent<buygoldUI>();
		string[] ids = { PurchaseManager.purchaseId1000, PurchaseManager.purchaseId2000, PurchaseManager.purchaseId3000 };
		Text[] labels = { shop.g1000Text, shop.g2000Text, shop.g3000Text };
		// Each of the three gold packs shows its product's formatted price.
		for (int i = 0; i < 3; i++)
		{
			Assert.NotEmpty(labels[i].text);
			Assert.Equal(PurchaseManager.me.GetActorProductInfo(ids[i]).formattedPrice, labels[i].text);
		}
		Cmd("click buygold_Close.Close");
		Assert.True(s.prepareUI.gameObject.activeSelf);
		Assert.False(s.buyGoldUI.activeSelf);

		Cmd("click GetGold_Btn.OpenBuyGoldUI", "click buygoldUI.BuyAd", "wait 0.1");
		Assert.True(s.giftUI.activeSelf);
		Assert.False(s.buyGoldUI.activeSelf);
		Assert.False(s.prepareUI.gameObject.activeSelf);
	}

	[Fact]
	public void SettingsSwitchTheSoundAndTheLanguageShowTheCreditsAndClose()
	{
		StartUp s = Boot(4f);
		Cmd("click PrepareUI.OpenSetting");
		SettingUI settings = s.SettingUI.GetComponent<SettingUI>();
		Assert.True(s.SettingUI.activeSelf);
		Assert.False(s.prepareUI.gameObject.activeSelf);
		// Collects every AudioSource under any AudioPlayer. Distinct makes a source found twice
		// through nesting count once.
		List<AudioSource> sources = Engine.Objects.Where(go => go.GetComponent<AudioPlayer>() != null).SelectMany(go => go.GetComponentsInChildren<AudioSource>()).Distinct().ToList();
		Assert.NotEmpty(sources);

		// The sound toggle sets volume 0 on every source and labels itself with language string 4.
		// Toggled again, the volumes come back and the label is string 3.
		Cmd("click SettingUI.ToggleSound");
		Assert.Equal(0f, DataPool.Instance.Volume);
		Assert.All(sources, a => Assert.Equal(0f, a.volume));
		Assert.Equal(LanguageText.GetLanguageText(4), settings.soundTxt.text);
		Cmd("click SettingUI.ToggleSound");
		Assert.All(sources, a => Assert.True(a.volume > 0f));
		Assert.Equal(LanguageText.GetLanguageText(3), settings.soundTxt.text);

		// The tip is shown first, and its text must follow the language switch too.
		s.battletips1.FadeShow();
		TDTable language = TDRoot.Instance.getTable("language");
		// Code 2 reads the SimplifiedChinese column, as the last test maps. Choosing it closes the
		// language list and rewrites texts already on screen.
		Cmd("click SettingUI.OpenLanguage", "click LanguageUI.SetLanguage 2");
		Assert.True(s.SettingUI.activeSelf);
		Assert.False(s.languageUI.activeSelf);
		Assert.Equal(language.GetStruct<TDStruct.language>(3).SimplifiedChinese, settings.soundTxt.text);
		Assert.Equal(language.GetStruct<TDStruct.language>(s.battletips1.langId).SimplifiedChinese, s.battletips1.GetComponent<Text>().text);
		Assert.Equal(language.GetStruct<TDStruct.language>(77).SimplifiedChinese, GUtil.GetLanguageString(77));

		Cmd("click SettingUI.OpenCreditsUI");
		Assert.True(s.creditsUI.activeSelf);
		Assert.False(s.SettingUI.activeSelf);
		Cmd("click creditsUI.Close", "click SettingUI.Close");
		Assert.True(s.prepareUI.gameObject.activeSelf);
		TitleUI title = s.prepareUI.title.GetComponent<TitleUI>();
		// Back on the title screen, the logo is the chs sprite.
		Assert.Same(title.chs, title.Logo.sprite);
		Assert.NotSame(title.eng, title.Logo.sprite);

		// A text, once gone, no longer listens for language changes.
		FieldInfo listeners = typeof(DataPool).GetField("OnLanguageChanged", BindingFlags.NonPublic | BindingFlags.Instance);
		// The private OnLanguageChanged delegate is read by reflection, to count its listeners
		// before and after the Destroy takes effect at the Step.
		int listening = ((Delegate)listeners.GetValue(DataPool.Instance)).GetInvocationList().Length;
		UnityEngine.Object.Destroy(s.battletips1.gameObject);
		Engine.Step();
		Assert.Equal(listening - 1, ((Delegate)listeners.GetValue(DataPool.Instance)).GetInvocationList().Length);
	}

	[Fact]
	public void AfterSignInTheBestComesFromTheBoardOrGoesToItAndTheLeaderboardButtonShows()
	{
		StartUp s = Boot(4f);
		Assert.False(s.prepareUI.LeaderBoardBtn.gameObject.activeSelf);
		// A best of 300 already on the board, reported by the game while signed in.
		Social.localUser.Authenticate(ok => { });
		DataPool.Instance.SetTopAndRoport(300);
		DataPool.Instance.Top = 100;
		// Signing in loads the board's best: 300 beats the local 100, so Top becomes 300 and the
		// button shows.
		Social.localUser.Authenticate(s.ProcessAuthentication);
		Assert.True(s.SocalIsActived);
		Assert.Equal(300, DataPool.Instance.Top);
		Assert.True(s.prepareUI.LeaderBoardBtn.gameObject.activeSelf);

		// A local 500 beats the board's 300, so sign-in reports it. Signing in again with Top at 0
		// brings the 500 back.
		DataPool.Instance.Top = 500;
		Social.localUser.Authenticate(s.ProcessAuthentication);
		DataPool.Instance.Top = 0;
		Social.localUser.Authenticate(s.ProcessAuthentication);
		Assert.Equal(500, DataPool.Instance.Top);
	}

	[Fact]
	public void TheResultsScreenSharesThePictureAndTheShareButtonAsksTheSdk()
	{
		StartUp s = Boot(4f);
		s.reliveUI.GetComponent<reliveUI>().closeReliveUI();
		// Closing the relive screen and running for two seconds leaves the results screen up.
		Engine.Run(2f);
		using (LogCapture log = new LogCapture())
		{
			Cmd("click ClearingUI.OnShareBtnClick", "click ShareUI.Share");
			// The share call logs the image as shareImage(..., N bytes). The first such line must
			// show more than zero bytes, and ShowGSD must be logged too.
			Match shared = log.Lines.Select(l => Regex.Match(l, @"shareImage\(.*, (\d+) bytes\)")).FirstOrDefault(m => m.Success);
			Assert.NotNull(shared);
			Assert.True(int.Parse(shared.Groups[1].Value) > 0);
			Assert.Contains(log.Lines, l => l.Contains("ShowGSD"));
		}
	}

	[Fact]
	public void AFailedReliveAdResumesTheCountdownEachRewardComesOnceAndTheOtherAdCallsReachTheSdk()
	{
		StartUp s = Boot(5.1f);
		LD_AdManager ads = LD_AdManager.getInstance();
		// Errors from boot are cleared, so only these ad calls can add one.
		Engine.Errors.Clear();
		ads.initInterstitialSdk();
		ads.showImageAd(LD_AdManager.ImageAdEnum.eMainMenu);
		ads.initCustomWindow();
		ads.showCustomWindow();
		ads.showBannerAD();
		ads.hideBannerAD();
		Assert.Empty(Engine.Errors);

		reliveUI relive = s.reliveUI.GetComponent<reliveUI>();
		// The private getVoidBlockId gives the relive ad's block id, which the SDK's answers carry
		// after the comma.
		string block = (string)typeof(LD_AdManager).GetMethod("getVoidBlockId", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ads, new object[] { LD_AdManager.VoideAdEnum.relive });
		s.reliveUI.SetActive(true);
		Engine.Run(1f);
		relive.AdRelive();
		Assert.False(relive.isStartReady);
		// CannotSendReward for that block resumes the countdown and clears the click flag.
		SdkAnswers("AggregationVideoAd", "SetCallback", "AggregationVideoAdCannotSendReward," + block);
		Assert.True(relive.isStartReady);
		Assert.False(DataPool.Instance.ClickReiveAd);
		Engine.Step(); // the stand-in's own answer comes too late for a reward
		Assert.Equal(0, DataPool.Instance.reliveNum);
		// The countdown runs out within 9.5 seconds, closing the relive screen in favour of the
		// results screen.
		Engine.Run(9.5f);
		Assert.False(s.reliveUI.activeSelf);
		Assert.True(s.clearingUI.gameObject.activeSelf);

		s.clearingUI.gameObject.SetActive(false);
		s.reliveUI.SetActive(true);
		// Clicked from the screen, the relive is granted at once and the screen closes without the
		// gift.
		Cmd("click reliveUI.AdRelive");
		Assert.Equal(1, DataPool.Instance.reliveNum);
		Assert.False(s.reliveUI.activeSelf);
		Assert.False(s.giftUI.activeSelf);
		// A later CanSendReward answer for the same block grants nothing more.
		SdkAnswers("AggregationVideoAd", "SetCallback", "AggregationVideoAdCanSendReward," + block);
		Assert.Equal(1, DataPool.Instance.reliveNum);
	}

	// ---- the rules ----

	[Fact]
	public void TheGiftIsFiftyToNinetyNineOrEnoughToReachAHundredAndEveryCoinAndTheRestAreCredited()
	{
		StartUp s = Boot(4f);
		GiftView view = s.giftVIEW;
		// A fixed seed keeps the 400 draws for each gold amount repeatable.
		UnityEngine.Random.InitState(6);
		foreach (int gold in new[] { 0, 1, 30, 49, 50, 51, 5000 })
		{
			PlayerPrefs.SetInt("gold", gold);
			// The lowest gift is 50 from 50 gold up. Below that, it is enough to reach 100 but at
			// most 99: 30 gold gives 70, 49 gives 51 and 1 gives 99.
			int low = gold >= 50 ? 50 : Math.Min(100 - gold, 99);
			HashSet<int> seen = new HashSet<int>();
			for (int i = 0; i < 400; i++)
			{
				view.gameObject.SetActive(false);
				view.gameObject.SetActive(true);
				seen.Add(view.gift);
			}
			// With no gold, the gift is always 100.
			if (gold == 0)
			{
				Assert.Equal(new[] { 100 }, seen);
				continue;
			}
			Assert.Equal(low, seen.Min());
			Assert.Equal(99, seen.Max());
		}

		// Each gift, including uneven ones such as 53 and 59, must be credited exactly after two
		// seconds of coins.
		foreach (int gift in new[] { 50, 53, 59, 75, 99, 100 })
		{
			PlayerPrefs.SetInt("gold", 1000);
			view.gift = gift;
			view.CreateCoins();
			Engine.Run(2f);
			Assert.Equal(1000 + gift, Gold);
		}
	}

	[Fact]
	public void TheAwardIntervalFollowsTheCountAndTheFreeGoldComesOnlyAfterIt()
	{
		Engine.Reset(TempDir());
		Fresh<DataPool>();
		Fresh<TDRoot>();
		OpenShippedTable("AwardInterval");
		TDStruct.AwardInterval[] rows = TDRoot.Instance.getTable("AwardInterval").GetAllStruct<TDStruct.AwardInterval>();
		DataPool pool = DataPool.Instance;
		Assert.Equal(1, pool.AwardTimes());
		Assert.True(pool.IsCanAward());
		for (int times = 1; times <= rows.Length + 2; times++)
		{
			pool.AwardTimes(times);
			// Counts past the table use its last row; with 4 rows, for example, count 6 reads row
			// index 3.
			int interval = rows[Math.Min(times, rows.Length) - 1].Interval;
			Assert.Equal(interval, pool.getAwardInterval());
			// 30 seconds short of the interval is too soon; 30 seconds past it is allowed.
			pool.LastAwardTime(DateTime.Now.AddMinutes(-interval).AddSeconds(30));
			Assert.False(pool.IsCanAward());
			pool.LastAwardTime(DateTime.Now.AddMinutes(-interval).AddSeconds(-30));
			Assert.True(pool.IsCanAward());
		}
	}

	[Fact]
	public void TheCapsuleGivesAListedCharacterNotOwnedElseTheWeightedDrawPicksByTheThomasColumn()
	{
		Engine.Reset(TempDir());
		Fresh<DataPool>();
		Fresh<TunerEventMgr>();
		Fresh<TDRoot>();
		OpenShippedTable("character");
		OpenShippedTable("Constants");
		GameObject machine = new GameObject("ThomasView");
		machine.SetActive(false);
		ThomasView view = machine.AddComponent<ThomasView>();
		int[] listed = TDRoot.Instance.getTable("Constants").GetStruct<TDStruct.Constants>(1).Value.Split(',').Select(int.Parse).ToArray();
		// Every listed character but the first is owned, so the first unowned one is the first
		// listed. Once that one is owned too, there is none and -1 comes back.
		foreach (int id in listed.Skip(1))
		{
			PlayerPrefs.SetInt("hasactor" + id, 1);
		}
		Assert.Equal(listed[0], view.GetFirstListId());
		PlayerPrefs.SetInt("hasactor" + listed[0], 1);
		Assert.Equal(-1, view.GetFirstListId());

		UnityEngine.Random.InitState(3);
		Dictionary<int, int> drawn = new Dictionary<int, int>();
		for (int i = 0; i < 20000; i++)
		{
			int id = view.GetRandomId();
			drawn[id] = drawn.TryGetValue(id, out int n) ? n + 1 : 1;
		}
		TDStruct.character[] rows = TDRoot.Instance.getTable("character").GetAllStruct<TDStruct.character>();
		// Each character's weight is Thomas times 100, cut to an int, so 0.05 gives 5. The drawn
		// IDs must be exactly those with a weight above zero.
		Assert.Equal(rows.Where(r => (int)(r.Thomas * 100) > 0).Select(r => r.ID).OrderBy(i => i), drawn.Keys.OrderBy(i => i));
		float total = rows.Sum(r => (int)(r.Thomas * 100));
		foreach (TDStruct.character row in rows.Where(r => drawn.ContainsKey(r.ID)))
		{
			// Each character's share of the 20000 draws must lie within 10 percent of its weight
			// over the total.
			Assert.InRange(drawn[row.ID] / 20000f, (int)(row.Thomas * 100) / total * 0.9f, (int)(row.Thomas * 100) / total * 1.1f);
		}
	}

	[Fact]
	public void TheProductListGivesEachIdItsPriceAndDescriptionAndAMalformedReplyKeepsTheLastList()
	{
		StartUp s = Boot(4f);
		// The reply is a count, then four semicolon-separated fields per product: id, price, a
		// third field and the description.
		SdkAnswers("PrironorSDKManager", "ProductRequestSuccessful", "2;p.one;$1.99;One;First one;p.two;2,50 €;Two;Second one");
		IAPProduct one = PurchaseManager.me.GetActorProductInfo("p.one");
		Assert.Equal("p.one", one.productId);
		Assert.Equal("$1.99", one.formattedPrice);
		Assert.Equal("First one", one.description);
		Assert.Equal("2,50 €", PurchaseManager.me.GetActorProductInfo("p.two").formattedPrice);
		// A new list replaces the old one, so products not in it give null.
		Assert.Null(PurchaseManager.me.GetActorProductInfo(PurchaseManager.purchaseId1000));

		// A count of one with only three fields is rejected, and so is an empty reply: p.three
		// never appears and p.one stays.
		SdkAnswers("PrironorSDKManager", "ProductRequestSuccessful", "1;p.three;$3;Three");
		SdkAnswers("PrironorSDKManager", "ProductRequestSuccessful", "");
		Assert.Null(PurchaseManager.me.GetActorProductInfo("p.three"));
		Assert.NotNull(PurchaseManager.me.GetActorProductInfo("p.one"));

		// A well-formed list replaces the last one, so p.one is gone.
		SdkAnswers("PrironorSDKManager", "ProductRequestSuccessful", "1;p.four;$4;Four;Fourth");
		Assert.Equal("Fourth", PurchaseManager.me.GetActorProductInfo("p.four").description);
		Assert.Null(PurchaseManager.me.GetActorProductInfo("p.one"));
	}

	[Fact]
	public void ARestoredListGrantsEachIdOnceSkipsEmptyEntriesAndShowsSuccessEvenWhenEmpty()
	{
		StartUp s = Boot(4f);
		PlayerPrefs.SetInt("gold", 0);
		int iap = Characters().First(c => c.buyType_0_gold_1_Iap == 1).ID;
		string actorId = PurchaseManager.me.GetActorProductInfo(iap).productId;
		using (LogCapture log = new LogCapture())
		{
			Cmd("click PrepareUI.OpenSetting", "click SettingUI.Restore");
			// The reply is split on semicolons and empty entries are skipped. The 2000 pack adds
			// 2000 gold to 0 and the character becomes owned, with IsRestored set to 1 and one
			// success message.
			SdkAnswers("PrironorSDKManager", "RestoreSuccess", PurchaseManager.purchaseId2000 + ";;" + actorId + ";");
			Assert.False(s.RestoreLoading.activeSelf);
			Assert.Equal(2000, Gold);
			Assert.Equal(1, PlayerPrefs.GetInt("hasactor" + iap));
			Assert.Equal(1f, PlayerPrefs.GetFloat("IsRestored", 0f));
			Assert.Single(log.Lines, l => l.StartsWith("MobileNativeMessage: ") && l.EndsWith("Restore Success!"));

			PlayerPrefs.SetFloat("IsRestored", 0f);
			Cmd("click SettingUI.Restore");
			// With only empty entries, nothing is granted and IsRestored stays 0, yet a second
			// success message appears.
			SdkAnswers("PrironorSDKManager", "RestoreSuccess", ";");
			Assert.False(s.RestoreLoading.activeSelf);
			Assert.Equal(2000, Gold);
			Assert.Equal(0f, PlayerPrefs.GetFloat("IsRestored", 0f));
			Assert.Equal(2, log.Lines.Count(l => l.StartsWith("MobileNativeMessage: ") && l.EndsWith("Restore Success!")));
		}
	}

	[Fact]
	public void EachLanguageCodeReadsItsColumnAndAnyOtherCodeReadsEnglish()
	{
		Engine.Reset(TempDir());
		Fresh<DataPool>();
		Fresh<TDRoot>();
		string[] columns = { "English", "SimplifiedChinese", "TraditionalChinese", "French", "Japanese", "German", "Korean", "Russian" };
		// Builds a one-row language table in memory, holding ID 1 and one text per column. It is
		// written as a .byte file and opened under the name language.
		Schema schema = new Schema();
		schema.AddDefine("ID", FIELD_TYPE.INT);
		Row row = new Row(schema);
		row.m_Fields.Add(new Field(1));
		foreach (string column in columns)
		{
			schema.AddDefine(column, FIELD_TYPE.STRING);
			row.m_Fields.Add(new Field("text in " + column));
		}
		// Path.Combine with one argument returns it unchanged, so the file is the temp folder's
		// name plus .byte.
		string file = Path.Combine(TempDir() + ".byte");
		new BinaryDataWriter(file).Write(schema, new List<Row> { row });
		TDRoot.Instance.Open(File.ReadAllBytes(file), "language");
		File.Delete(file);

		// Unsaved, the language follows the system's: Traditional Chinese reads its column.
		Application.systemLanguage = SystemLanguage.ChineseTraditional;
		try
		{
			Assert.Equal("text in TraditionalChinese", GUtil.GetLanguageString(1));
		}
		finally
		{
			Application.systemLanguage = SystemLanguage.English;
		}

		// Codes 0 and 1, and any unknown code such as 9, read English; code 8 reads
		// TraditionalChinese.
		Dictionary<int, string> expected = new Dictionary<int, string>
		{
			{ 0, "English" }, { 1, "English" }, { 2, "SimplifiedChinese" }, { 3, "French" }, { 4, "Japanese" },
			{ 5, "German" }, { 6, "Korean" }, { 7, "Russian" }, { 8, "TraditionalChinese" }, { 9, "English" },
		};
		foreach (KeyValuePair<int, string> code in expected)
		{
			DataPool.Instance.Language = code.Key;
			Assert.Equal("text in " + code.Value, GUtil.GetLanguageString(1));
			// GUtil.GetLanguageString and LanguageText.GetLanguageText must agree for every code.
			Assert.Equal("text in " + code.Value, LanguageText.GetLanguageText(1));
		}
	}
}
