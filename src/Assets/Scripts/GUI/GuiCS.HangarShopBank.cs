/*
 * Draws three immediate-mode Unity GUI screens (the in-game store, the bank and the hangar) and
 * applies the results of platform purchases. Each Render method runs on every GUI pass and both
 * draws its controls and reacts to clicks in that same pass. Moving between screens is done by
 * assigning screenName. The choices that must outlast a frame are kept in fields:
 * selectedStoreItem, puschaseStatus, bankState, bankValue, hangarButton and repairValue.
 * CheckIfAddCredits polls a PlayerPrefs string, "sb_result", applies what it reports and clears
 * it, and the store screen reads the puschaseStatus it leaves behind. Every rectangle is a
 * fraction of Screen.width or Screen.height, so the layout scales with resolution.
 */
using System.Collections;
using UnityEngine;

public partial class GuiCS : MonoBehaviour
{
	/// <summary>
	/// Builds the store screen in one pass: a scrollable item list, a credits panel, and an info
	/// and buy area whose content depends on the selected item and the purchase status.
	/// </summary>
	void RenderInGameStore()
	{
		RenderAcceleratedBGFS(homeBGBBlurred);
		RenderBG(StoreBG);


		// Clearing the selection here means the store opens with nothing selected on the next
		// visit.
		if (GUI.Button(StoreExitButtonRect(), L("/EXIT/Exit"), "ShopExitButton"))
		{
			selectedStoreItem = null;
			screenName = ScreenName.hangar;
		}

		GUILayout.BeginArea(new Rect(Screen.width * 0.03958333F, Screen.height * 0.175F, Screen.width * 0.90416664F, Screen.height * 0.64f));
		// This width is set on the shared skin, so it stays in effect for later scroll views drawn
		// with the same skin.
		GUI.skin.verticalScrollbar.fixedWidth = Screen.width * 0.13333334F;
		storeScrollViewVector = GUILayout.BeginScrollView(storeScrollViewVector);

		GUILayout.BeginVertical();
		{
			// Each entry's value is cast to StoreItem, so a value of any other type in storeTable
			// would throw an InvalidCastException.
			foreach (System.Collections.DictionaryEntry entry in GameStateCS.storeTable)

			{
				GameStateCS.StoreItem item = (GameStateCS.StoreItem)entry.Value;
				{
					// Items with storeIDX 999 are left out of the list; the hangar inventory strip
					// skips the same index.
					if (item.storeIDX == 999)
						continue;
					GUILayout.Label(ShopSeperator, GUILayout.Height(4F), GUILayout.Width(Screen.width * 0.7F));
					GUILayout.BeginHorizontal();
					// The style is picked from two tests, selection and affordability; for
					// example, a selected item the player cannot afford gets
					// "inGameStoreItemButtonUNavailableRed".
					string addString = item != selectedStoreItem
						? (GameStateCS.Credits.hasCredits(item.costCredits)) ? "inGameStoreItemButton" : "inGameStoreItemButtonUNavailable"
					: (GameStateCS.Credits.hasCredits(item.costCredits)) ? "inGameStoreItemButtonSelected" : "inGameStoreItemButtonUNavailableRed";
					string hasString = " ";
					// "V" in the first column marks an item that the ship already holds.
					if (GameStateCS.playerShip.itemsInventory.Contains(item.storeIDX))
						hasString = "V";

					// A click on any of the four cells of a row selects that item. storeIcons is
					// indexed by storeIDX, so it must have an entry for every listed index.
					if (GUILayout.Button(hasString, addString, GUILayout.Width(Screen.width * 0.0625F), GUILayout.Height(Screen.height * 0.0625F)) ||
					GUILayout.Button(storeIcons[item.storeIDX], addString, GUILayout.Width(Screen.width * 0.0625F), GUILayout.Height(Screen.height * 0.0625F)) ||
					GUILayout.Button(item.name, addString, GUILayout.Width(Screen.width * 0.5375F), GUILayout.Height(Screen.height * 0.1F)) ||
					GUILayout.Button(string.Empty + item.costCredits, addString, GUILayout.Width(Screen.width * 0.1F), GUILayout.Height(Screen.height * 0.1F)))

					{
						selectedStoreItem = item;
						// Selecting an item resets the purchase status, which clears any earlier
						// pending or failed message from the info area.
						puschaseStatus = PurchaseStatus.noPurchase;
						Debug.Log(selectedStoreItem.name);
					}
					GUILayout.EndHorizontal();

				}
			}
		}

		GUILayout.EndVertical();

		GUILayout.EndScrollView();


		GUILayout.EndArea();
		// The column headers are placed with absolute rectangles after the list area is closed, so
		// they sit just above the list.
		GUI.Label(new Rect(Screen.width * 0.1645833F, Screen.height * 0.121875F, Screen.width * 0.0875F, Screen.height * 0.028125F), L("/NAME/Name"), "inGameStoreTableHeader");
		GUI.Label(new Rect(Screen.width * 0.7020833F, Screen.height * 0.121875F, Screen.width * 0.0875F, Screen.height * 0.028125F), L("/COST/Cost"), "inGameStoreTableHeader");

		GUILayout.BeginArea(StoreCreditsArea());
		GUILayout.Label(L("/SPACE_CHIPS/Space Chips: "), "inGameStoreCreditsLabel");
		GUILayout.BeginHorizontal();
		// The "000" format pads the balance to at least three digits; 7 shows as "007" and 1234
		// stays "1234".
		GUILayout.Label(string.Empty + GameStateCS.Credits.credits.ToString("000"), "inGameStoreCredits");

		// Shows the selected item's cost as a pending deduction next to the balance.
		GUILayout.Label(selectedStoreItem != null ? "-" + selectedStoreItem.costCredits : string.Empty, "inGameStoreCreditsAdd");
		GUILayout.EndHorizontal();
		GUILayout.EndArea();

		if (selectedStoreItem != null)
		{
			// An item that is already owned shows only a notice and a non-clickable "Owned" label,
			// so it cannot be bought again.
			if (selectedStoreItem.HasItem())
			{
				GUI.Label(inGameStoreRect(), L("/ALREADY_PURCHASED/Already Purchased Item."), "inGameStoreInfo");

				GUI.Label(BuyButtonArea(), L("/OWNED/Owned"), "inGameStoreBuyButtonIdle");

			}
			else
			{

				// While a credit purchase is pending or has failed, the status text takes the
				// place of the item description.
				if (puschaseStatus != PurchaseStatus.noPurchase)
				{

					GUI.Label(inGameStoreRect(), getPurchaseLabel(), "inGameStoreInfo");

				}
				else
				{
					GUILayout.BeginArea(inGameStoreRect());
					GUILayout.BeginHorizontal();
					// The icon is drawn as a square whose sides equal the height of the info
					// rectangle.
					GUILayout.Label(storeIcons[selectedStoreItem.storeIDX], "InventorySmallabel",GUILayout.Height(inGameStoreRect().height),GUILayout.Width(inGameStoreRect().height));

					GUILayout.Label(string.Empty, GUILayout.Width(0.01F * Screen.width));
					// The description turns red when CanBuy reports that the item cannot be
					// bought.
					GUILayout.Label(selectedStoreItem.description, selectedStoreItem.CanBuy() ? "inGameStoreInfo" : "inGameStoreInfoRed", GUILayout.Height(inGameStoreRect().height));
					GUILayout.EndHorizontal();
					GUILayout.EndArea();
				}

				if (selectedStoreItem.CanBuy())
				{
					if (GUI.Button(BuyButtonArea(), L("/BUY/Buy"), "inGameStoreBuyButton"))
					{
						// The achievement updates below run only when Buy succeeds. Clearing the
						// selection, saving and the click sound (after this block) happen on every
						// click.
						if (selectedStoreItem.Buy())
						{
							// Buying the item at index 0 unlocks Cardboard instead of the general
							// shop achievement.
							if (selectedStoreItem.storeIDX == 0)
							{
								GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.Cardboard);
							}
							else
							GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.buyShop);

							// Spending accumulates the item's cost, while the cargo and firepower
							// criteria are set to the ship's current values rather than increased.
							GameStateCS.achivements.updateAchivementCriteria(Achivements.AchivementType.spend100cred, selectedStoreItem.costCredits);
							GameStateCS.achivements.setAchivementCriteria(Achivements.AchivementType.cargoo200, GameStateCS.playerShip.shipSize);
							GameStateCS.achivements.setAchivementCriteria(Achivements.AchivementType.highFirePower, GameStateCS.playerShip.shipStrength);
							GameStateCS.achivements.updateAchivementCriteria(Achivements.AchivementType.ownall, 1);

							// Only the first affected value decides the category. The slot in the
							// category's flag array is the item's index minus that category's
							// start index; for example, with a start index of 10, storeIDX 12
							// marks slot 2.
							if (selectedStoreItem.avalues[0].vType == GameStateCS.AffectedShipValueType.shipSize)
							{
								Debug.Log("selectedStoreItem.storeIDX" + selectedStoreItem.storeIDX + " GameStateCS.storeCargoStartIdx" + GameStateCS.storeCargoStartIdx);
								GameStateCS.achivements.storeCargo[selectedStoreItem.storeIDX - GameStateCS.storeCargoStartIdx] = true;
								GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.cargo);
							}

							if (selectedStoreItem.avalues[0].vType == GameStateCS.AffectedShipValueType.shipSpeed)
							{
								GameStateCS.achivements.storeSpeed[selectedStoreItem.storeIDX - GameStateCS.storeSpeedStartIdx] = true;
								GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.speed);
							}

							if (selectedStoreItem.avalues[0].vType == GameStateCS.AffectedShipValueType.shipStrength)
							{
								GameStateCS.achivements.storeStr[selectedStoreItem.storeIDX - GameStateCS.storeStrStartIdx] = true;
								GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.firepower);
							}

							if (selectedStoreItem.avalues[0].vType == GameStateCS.AffectedShipValueType.shipArmor)
							{
								GameStateCS.achivements.storeArmor[selectedStoreItem.storeIDX - GameStateCS.storeArmorStartIdx] = true;
								GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.armor);
							}
							// The all-items check runs after any category flag has been set, so it
							// sees this purchase.
							GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.allitem);

						}

						// Dropping the selection makes the next frame show the "Please select an
						// item" prompt.
						selectedStoreItem = null;
						SaveGame();
						playRandomButtonSound();
					}
				}
				else
				{
					// This branch is reached when CanBuy is false. The Buy Chips flow below offers
					// the player a way to top up credits.
					EnableHint(HintType.shopNoCredits1);
					if (puschaseStatus != PurchaseStatus.noPurchase)
					{
						// A failed purchase waits for the Ok click that resets the status. A
						// pending purchase shows a label that cannot be clicked, so a second
						// request cannot start.
						if (puschaseStatus == PurchaseStatus.puchaseFailed)
						{
							if (GUI.Button(BuyButtonArea(), L("/OK/Ok."), "inGameStoreBuyButton"))
							{
								puschaseStatus = PurchaseStatus.noPurchase;
							}
						}
						else
						{
							GUI.Label(BuyButtonArea(), L("/HOLD_ON/Hold on.."), "inGameStoreBuyButtonIdle");

						}
					}
					else
					{
						// Only the caption depends on whether in-app purchase is available. A
						// click always calls BuyCredits and marks the purchase pending, and the
						// outcome later arrives through CheckIfAddCredits.
						if (GUI.Button(BuyButtonArea(), !PlatformDependent.isInAppAvailable() ? L("/BUY/Buy") : L("/BUY_CHIPS/Buy Chips"), "inGameStoreBuyButton"))
						{
							PlatformDependent.BuyCredits();
							puschaseStatus = PurchaseStatus.purchasePending;
						}
					}

				}
			}
		}
		else
		{
			// With no item selected, the Buy slot is an idle label so that the layout stays the
			// same.
			GUI.Label(inGameStoreRect(), L("/PLEASE_SELECT_ITEM/Please select an item."), "inGameStoreInfo");
			GUI.Label(BuyButtonArea(), L("/BUY/Buy"), "inGameStoreBuyButtonIdle");
		}

		EnableHint(HintType.Shop1);
		EnableHint(HintType.Shop2);
		EnableHint(HintType.Shop3);

	}

	/// <summary>
	/// Returns true only when a 100- or 1000-credit pack has been credited. Every other result,
	/// including HD and full-version unlocks, returns false. Before parsing, it also lists the
	/// store and sets up the Kongregate store when needed.
	/// </summary>
	bool CheckIfAddCredits()
	{
		// ListStore is called on each poll until storeListed becomes true, which happens when a
		// "productsRequest" result is read below.
		if (!PlatformDependent.storeListed)
		{
			PlatformDependent.ListStore();
		}
		if (PlatformDependent.kongregate)
		{
			if (!Kongregate.isKongregate)
			{
				PlatformDependent.InitStore();
			}
		}
		string url = PlayerPrefs.GetString("sb_result");

		// An empty result means there is nothing to process, and puschaseStatus is left unchanged.
		if (url == string.Empty)
		{
			return false;
		}
		// Split always returns at least one element; for example, "purchaseComplete|1000creds"
		// gives "purchaseComplete" and "1000creds".
		string[] parameters = url.Split('|');
		if (parameters.Length > 0)
		{
			// A restored purchase is treated the same as a completed one.
			if (parameters[0] == "purchaseComplete" || parameters[0] == "purchaseRestored")
			{
				// Three product ids map to the same 100-credit pack.
				if (parameters[1] == "100creds" || parameters[1] == "100credsHD" || parameters[1] == "100credsFree")
				{
					GameStateCS.Credits.Add(100);
					GameStateCS.achivements.updateAchivementCriteria(Achivements.AchivementType.earnMoreThan1000Credits, 100);
					// Clearing the stored result consumes it, so the next poll does not credit the
					// pack a second time.
					PlayerPrefs.SetString("sb_result", string.Empty);
					return true;
				}
				else if (parameters[1] == "1000creds" || parameters[1] == "1000credsHD" || parameters[1] == "1000credsFree")
				{
					GameStateCS.Credits.Add(1000);
					GameStateCS.achivements.updateAchivementCriteria(Achivements.AchivementType.earnMoreThan1000Credits, 100);
					PlayerPrefs.SetString("sb_result", string.Empty);
					return true;
				}
				else if (parameters[1] == "HD")
				{
					// The HD unlock stores the flag, re-initialises HD and reloads resources. It
					// does not return early, so it falls through to the status reset and then
					// returns false.
					PlayerPrefs.SetInt("HD", 1);

					HD.Init();
					LoadResources();
					PlayerPrefs.SetString("sb_result", string.Empty);
				}
				else if (parameters[1] == "HDFree")
				{
					PlayerPrefs.SetInt("HD", 1);
					PlayerPrefs.SetInt("Full", 1);
					HD.Init();
					LoadResources();

					PlayerPrefs.SetString("sb_result", string.Empty);
				}
				else if (parameters[1] == "FreeToFull")
				{
					// Upgrading to the full version sets only the "Full" flag and re-initialises
					// HD, without reloading resources.
					PlayerPrefs.SetInt("Full", 1);
					HD.Init();

					PlayerPrefs.SetString("sb_result", string.Empty);
				}
				// Any completed or restored result resets the status, which brings back the
				// store's normal info and Buy Chips button.
				puschaseStatus = PurchaseStatus.noPurchase;
			}
		}
		// The failed status makes the store screen show the Ok button that dismisses the message.
		if (parameters.Length > 0 && parameters[0] == "purchaseFailed")
		{
			puschaseStatus = PurchaseStatus.puchaseFailed;
			PlayerPrefs.SetString("sb_result", string.Empty);
			return false;
		}
		else if (parameters.Length > 0 && parameters[0] == "didFailToReceiveAd")
		{
			PlatformDependent.HideAdmob();
			PlayerPrefs.SetString("sb_result", string.Empty);
			return false;
		}
		else if (parameters.Length > 0 && parameters[0] == "productsRequest")
		{
			PlayerPrefs.SetString("sb_result", string.Empty);

			// The fields of a product response are read as price in the second field and product
			// in the third.
			Debug.Log("Got Product Response for : " + parameters[2] + " price " + parameters[1]);
			PlatformDependent.storeListed = true;
			return false;

		}
		// Results not matched above are left in PlayerPrefs and reported as false.
		return false;

	}

	/// <summary>
	/// Draws the bank screen: the balance, four operation buttons that pick bankState, a slider and
	/// confirm button for the chosen operation, and a panel describing rates.
	/// </summary>
	void RenderBank()
	{
		int maxBorrow;
		int maxRepay;
		RenderHangarBG(true);
		RenderBG(bankBG);
		RenderHUD();

		RenderHudSeperator(HudSeperatorEventNoLoot);
		RenderTimeLocattion(string.Empty);
		renderHangarButton();



		GUILayout.BeginArea(new Rect(Screen.width * 0.5F,	Screen.height * 0.0625F,Screen.width * 0.31458F, Screen.height * 0.096F));
		GUILayout.Label(L("/BALANCE/Balance"), "BankBalanceTitle");
		GUILayout.Label("‡"+GameStateCS.playerShip.cashInBank, "BankBalance");
		GUILayout.EndArea();

		GUILayout.BeginArea(lowerMainButtonArea());

		GUILayout.BeginVertical();

		// With less than 60 left before the end of the day the bank is closed, and bankState is
		// reset so that no slider appears.
		if (GameStateCS.timeLeftUntilEndOfDay() < 60)
		{
			GUILayout.Label(L("/BANK_CLOSED/Bank is closed. Come back after refueling."), "HangarRedLabel");
			bankState = BankState.none;
		}
		else 
		{
			if (GameStateCS.playerShip.debt > 0)
			{
				GUILayout.Label(L("/DEBT/Debt: ") + GameStateCS.playerShip.debt, "HangarRedLabel");
			}
			else
			{
				// The empty label keeps the row height the same whether or not there is debt.
				GUILayout.Label(string.Empty, "HangarRedLabel");
	
			}
			GUILayout.BeginHorizontal();

			if (GUILayout.Button(L("/DEPOSIT/Deposit"), GUI.skin.customStyles[7], baseButtonWidth()    ,baseButtonHeight()))
			{
				// Each operation button sets bankValue back to 0, so the slider starts at zero for
				// the new operation.
				bankValue = 0;
				bankState = BankState.Deposit;
				playRandomButtonSound();

			}
			if (GUILayout.Button(L("/WITHDRAW/Withdraw"), GUI.skin.customStyles[7], baseButtonWidth()    ,baseButtonHeight()))
			{
				bankValue = 0;
				bankState = BankState.Withdraw;
				playRandomButtonSound();
			}
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			if (GUILayout.Button(L("/LOAN/Loan"), GUI.skin.customStyles[7], baseButtonWidth()    ,baseButtonHeight()))
			{
				bankValue = 0;

				bankState = BankState.Borrow;
				playRandomButtonSound();
			}

			if (GUILayout.Button(L("/REPAY/Repay"), GUI.skin.customStyles[7], baseButtonWidth()    ,baseButtonHeight()))
			{
				bankValue = 0;
				bankState = BankState.Repay;
				playRandomButtonSound();
			}
			GUILayout.EndHorizontal();
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();

		switch (bankState)
		{
			case BankState.Withdraw:
				if (GameStateCS.playerShip.cashInBank > 0)
				{
					renderSliderActiveBackground();
					// The slider's float result is cast to int, which truncates it.
					bankValue = (int)renderSlider(bankValue, GameStateCS.playerShip.cashInBank);

					if (ActionButton(L("/WITHDRAW/Withdraw") + " "+L("/CASH_SIGN/‡") + bankValue))
					{
						GameStateCS.Withdraw(bankValue);
						bankValue = 0;
					}
					EnableHint(HintType.Bank5);
				}
				break;
			case BankState.Deposit:
				if (GameStateCS.playerShip.cash > 0)
				{
					renderSliderActiveBackground();
					bankValue = (int)renderSlider(bankValue, GameStateCS.playerShip.cash);

					if (ActionButton(L("/DEPOSIT/Deposit")+ " "+L("/CASH_SIGN/‡") + bankValue))
					{
						GameStateCS.Deposit(bankValue);
						bankValue = 0;
					}


					EnableHint(HintType.Bank5);
				}

				break;
			case BankState.Borrow:
				// The loan cap is the smallest of 10000, five times total cash and the remaining
				// room under MaxDebt. For example, with total cash 1500, MaxDebt 20000 and debt
				// 12000, it is min(10000, 7500, 8000) = 7500.
				maxBorrow = Mathf.Min(10000, Mathf.Min(GameStateCS.TotalCash.totalcash * 5, GameStateCS.MaxDebt - GameStateCS.playerShip.debt));

				if (maxBorrow > 0)
				{
					renderSliderActiveBackground();
					bankValue = (int)renderSlider(bankValue, maxBorrow);
					if (ActionButton(L("/BORROW/Borrow")+ " "+L("/CASH_SIGN/‡") + bankValue))
					{

						GameStateCS.Borrow(bankValue);
						bankValue = 0;
					}

				}
				else
				{
					// The click result is ignored here, so the action button works only as a
					// message.
					ActionButton(L("/MAX_BORROWED/Maximum amount borrowed"));
				}
				EnableHint(HintType.Bank4);
				EnableHint(HintType.Bank5);
				break;
			case BankState.Repay:
				renderSliderActiveBackground();

				// Repayment is capped by both cash and debt; with cash 300 and debt 500 the slider
				// goes up to 300.
				maxRepay = Mathf.Min(GameStateCS.playerShip.cash, GameStateCS.playerShip.debt);
				if (maxRepay > 0)
				{
					bankValue = (int)renderSlider(bankValue, maxRepay);

					if (ActionButton(L("/REPAY/Repay") + " "+L("/CASH_SIGN/‡") + bankValue))
					{
						GameStateCS.Repay(bankValue);
						bankValue = 0;
					}

				}
				break;
		}


		// The rates are shown as percentages; a debt multiplier of 1.05 is displayed as 5.00.
		float interest =  (GameStateCS.DebtMultiplier() - 1.0F)*100.0F;
		// Commissions are stored as the fraction the player keeps, so a factor of 0.98 is
		// displayed as a 2.00% commission.
		float withdrawComission = (1.0F - GameStateCS.bankWithdrawComission)*100.0F;
		float depositComission = (1.0F - GameStateCS.bankDepositComission)*100.0F;
		float addInterestOnNewDay = (GameStateCS.debtStandingInterest - 1.0F)*100.0F;
				GUI.Label(InfoPanelFull(), L("/BANK_LABEL_00/The bank will take [good care of] your money.\n") +
							L("/BANK_LABEL_01/Commisions: Deposit ")+depositComission.ToString("0.00")
				+L("/BANK_LABEL_02/% Widthdraw ")+withdrawComission.ToString("0.00")+"%\n"
				+L("/BANK_LABEL_03/The current standing loan interest is:")+
		          
					(interest.ToString("0.00"))+L("/BANK_LABEL_04/% with an additional ")+(addInterestOnNewDay.ToString("0.00"))+L("/BANK_LABEL_05/% after every refuel"));


		EnableHint(HintType.Bank1);
		EnableHint(HintType.Bank2);
		EnableHint(HintType.Bank3);


	}

	/// <summary>
	/// Rectangle helpers return screen-relative rects that are recalculated on each call, so they
	/// follow resolution changes.
	/// </summary>
	Rect mainAreaRect()
	{
		return new Rect(Screen.width * 0.31F, Screen.height * 0.17F, Screen.width * 0.43F, Screen.height * 0.35F);
	}
	Rect mainNewsBankRect()
	{

		return new Rect(Screen.width * 0.22F, Screen.height * 0.23F, Screen.width * 0.64F, Screen.height * 0.28F);
	}
	/// <summary>
	/// Moves keyboard focus onto the zero-size control named "null" that RenderHangar registers,
	/// which takes focus off the Repair and Refuel buttons, and hides the hangar action panel.
	/// </summary>
	void clearHangarState()
	{
		GUI.FocusControl("null");
		hangarButton = HangarButton.none;
	}
	/// <summary>
	/// The same area holds both the bank and the hangar button grids.
	/// </summary>
	Rect lowerMainButtonArea()
	{
		return new Rect(Screen.width * 0.304F, Screen.height * 0.2656F, Screen.width * 0.3958F, Screen.height * 0.2656F);
	}

	GUILayoutOption baseButtonWidth()
	{
		return GUILayout.Width(Screen.width * 0.208F);
	}

	GUILayoutOption baseButtonHeight()
	{
		return GUILayout.Height(Screen.height * 0.109375F);

	}

	/// <summary>
	/// Draws the hangar: the HUD, a grid of Repair, Bank, Travel or Refuel, and Shop buttons, the
	/// action panel chosen by hangarButton, an inventory strip and context hints.
	/// </summary>
	void RenderHangar()
	{
	
		RenderHangarBG(false);
		RenderHeadboard();

		RenderHUD();
		RenderHudSeperator(HudSeperatorEventNoLoot);
		RenderTimeLocattion(GameStateCS.homeName);

		renderMapButton();
	

		// The invisible named label gives GUI.FocusControl("null") a real control to focus.
		GUI.SetNextControlName("null");
		GUI.Label(new Rect(0, 0, 0, 0), string.Empty);

		PlayMusic(MusicMenu);

		// The damage warning is shown only while no action panel is open, because it uses the same
		// area as the repair message.
		if (GameStateCS.playerShip.shipHealth < 100 && hangarButton == HangarButton.none)
		{
			GUI.Label(GetBuysellButtonArea(), L("/YOU_SHIP_IS_DAMAGED/Your ship is damaged!"), "HangarRedLabel");
		}



		GUILayout.BeginArea(lowerMainButtonArea());

		GUILayout.BeginVertical();
		GUILayout.Label(string.Empty , "HangarRedLabel");

		GUILayout.BeginHorizontal();
	

		GUI.SetNextControlName("RepairButton");
		if (GUILayout.Button(L("/REPAIR_BUTTON/Repair"), GUI.skin.customStyles[7], baseButtonWidth()    ,baseButtonHeight()))
		{
			if (GameStateCS.playerShip.shipHealth < 100)
			{
				GUI.FocusControl("RepairButton");
				// The repair slider starts at the largest repair amount the game allows.
				repairValue = GameStateCS.maxRepairAmount();

				hangarButton = HangarButton.repair;
				playRandomButtonSound();
			}
			else
			{
				clearHangarState();
			}

		}
		if (GUILayout.Button(L("/BANK_BUTTON/Bank"), GUI.skin.customStyles[7],baseButtonWidth()    ,baseButtonHeight()))
		{
			clearHangarState();

			screenName = ScreenName.bank;
			playRandomButtonSound();
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		// At the start of the day the slot shows Travel. Later in the day it shows Refuel, which
		// reads End game on the last day.
		if (GameStateCS.isStartOfDay())
		{
			
			if (GUILayout.Button(L("/TRAVEL_BUTTON/Travel"), GUI.skin.customStyles[7], baseButtonWidth()    ,baseButtonHeight()))
			{
				screenName = ScreenName.map;
				playRandomButtonSound();
			}


		}
		
		else {
			GUI.SetNextControlName("RefuelButton");

			string labelText = !GameStateCS.IsLastDay() ? L("/REFUEL_BUTTON/Refuel") : L("/ENDGAME_BUTTON/End game");
			if (GUILayout.Button(labelText, GUI.skin.customStyles[7], baseButtonWidth()    ,baseButtonHeight()))
			{


				GUI.FocusControl("RefuelButton");
		
				hangarButton = HangarButton.refuel;
				playRandomButtonSound();
			}
		}

		if (GUILayout.Button(L("/SHOP_BUTTON/Shop"), GUI.skin.customStyles[7], baseButtonWidth()    ,baseButtonHeight()))
		{
			clearHangarState();

			// Entering the shop clears the selection, so that no earlier choice is carried over.
			selectedStoreItem = null;
			screenName = ScreenName.inGameStore;
			playRandomButtonSound();
		}


		GUILayout.EndHorizontal();

		GUILayout.EndVertical();
		GUILayout.EndArea();
		// The action panel is drawn after the button grid so that it shows the state that a click
		// in this pass just set.
		RenderHangarActionButton();

		RenderShipInfoNoArmor(true);

		GUILayout.BeginArea(InfoPanelLeftAndMiddle());
		GUILayout.BeginHorizontal();

		int count = 0;
		// Inventory ids are looked up in storeTable. Ids with no entry and id 999 are skipped, and
		// at most five items are drawn.
		foreach (int item in GameStateCS.playerShip.itemsInventory.myArray)
		{

				GameStateCS.StoreItem SItem = (GameStateCS.StoreItem)GameStateCS.storeTable[item];

				if (SItem == null)
				{
					continue;
				}
				if (item == 999)
					continue;

			if (count >= 5)
				break;
				GUILayout.BeginVertical();
				GUILayout.Label(storeIcons[SItem.storeIDX], "InventorySmallabel",GUILayout.Height(Screen.height*0.13f), GUILayout.Width(Screen.height*0.13f));
				GUILayout.Label(SItem.name, "InventorySmallabel",GUILayout.Width(Screen.height*0.13f));
				GUILayout.EndVertical();
				count++; 
		}

		// When no item was drawn, a welcome text takes the place of the strip and mentions damage
		// when health is below 100.
		if (count == 0)
		{
			string damages = string.Empty;
			if (GameStateCS.playerShip.shipHealth < 100)
			
				damages = L("/HQ_LABEL_AND_DAMAGED/ and damaged");
			
			GUILayout.Label(L("/HQ_LABEL_00/Welcome home, Sir.\nOur ship is weak")+damages+L("/HQ_LABEL_01/.\nHave you considered buying upgrades in the shop?"),GUI.skin.customStyles[48]);

		}

		GUILayout.EndHorizontal();
		GUILayout.EndArea();


		// The fuel hint appears once less than half of the day remains.
		if (GameStateCS.timeLeftTillDayInRatio() < 0.5F)
		{
			EnableHint(HintType.HangarFuel);
		}

		if (GameStateCS.playerShip.shipHealth < 100)
		{
		
			EnableHint(HintType.HangarRepair1);
			if (hangarButton == HangarButton.repair)
				EnableHint(HintType.HangarRepair2);
		}

		// The cargo hint appears when the total inventory is within 10 of the ship's capacity.
		if (GameStateCS.getTotalInv() > GameStateCS.playerShip.totalSize - 10)
		{
			EnableHint(HintType.FullCargo);
			EnableHint(HintType.FullCargo2);
		}
	}

	/// <summary>
	/// Draws the confirmation or slider for the action that the hangar grid selected, and a welcome
	/// label when none is selected.
	/// </summary>
	void RenderHangarActionButton()
	{
		switch (hangarButton)
		{
			case HangarButton.refuel:

				if (ActionButton(!GameStateCS.IsLastDay() ? L("/HQ_REFUEL_Q/Are you sure you're ready to refuel?") : L("/HQ_ENDGAME_Q/End the game ?")))
				{
					// The remaining fraction of the day is stored in fueling before news is
					// generated and the screen switches to news.
					fueling = GameStateCS.timeLeftTillDayInRatio();
					Debug.Log("Initial Fueling: "+fueling+" "+GameStateCS.timeLeftUntilEndOfDay() + " " + GameStateCS.GameTime);
					clearHangarState();

					GameStateCS.generateNews();

					screenName = ScreenName.news;
				}
				break;

			case HangarButton.repair:
				// Repair is offered only while the ship is damaged and some repair can be paid
				// for; otherwise a shortage message appears, but only if the ship is still
				// damaged.
				if (GameStateCS.maxRepairAmount() > 0 && GameStateCS.playerShip.shipHealth < 100)
				{
					renderSliderActiveBackground();
					repairValue = (int)renderSlider(repairValue, GameStateCS.maxRepairAmount());
					if (ActionButton(L("/REPAIR_BUTTON_PREC_00/Repair ") + repairValue + L("/REPAIR_BUTTON_PREC_01/% of the ship for ‡") + GameStateCS.repairPrice(repairValue)))
					{

						// hangarButton is left set, so the slider stays open; once health reaches
						// 100, the panel shows nothing.
						GameStateCS.repairShip(repairValue);
					}

				}
				else
				{
					if (GameStateCS.playerShip.shipHealth < 100)
					{
						GUI.Label(GetBuysellButtonArea(), L("/REPAIR_NOT_ENOUGH/Not enough bucks to repair!"), "HangarRedLabel");

						GUI.FocusControl("null");
					}
				}

				break;
			default:
				ActionLabel(L("/WELCOME_TO_HQ/Welcome home, Sir."));

				break;
		}


	}
}
