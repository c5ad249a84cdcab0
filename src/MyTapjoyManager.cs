/*
 * Connects to Tapjoy when enabled. Once connected, it requests the notice, video, interstitial and
 * offerwall placements and moves the user's earned Tapjoy currency into the local coin count. When
 * a placement has nothing ready, the show calls fall back to MyAdNetworkSelectManager or
 * MyVideoAdManager. A dismissed placement is requested again so it is loaded for the next show.
 * The showOfferwall flag lets an offerwall asked for before its content is ready be shown later
 * from the content-ready callback.
 */
using UnityEngine;
using TapjoyUnity;

public class MyTapjoyManager : MonoBehaviour 
{
	public UILabel TopBarCoinLabel;

	public MyVideoAdManager VideoAdManager;

	public GameObject AdNetworkSelectManager;

	public TJPlacement Placement_Notice;

	public TJPlacement Placement_Video;
	public TJPlacement Placement_Interstitial;
	public TJPlacement Placement_Offerwall;

	/// <summary>
	/// Set when an offerwall is asked for without ready content, and cleared when it is finally
	/// shown.
	/// </summary>
	private bool showOfferwall = false;

	void OnEnable()
	{
		// Setup Tapjoy managed callbacks
		Tapjoy.OnConnectSuccess += HandleConnectSuccess;
        Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
		TJPlacement.OnContentReady += HandlePlacementContentReady;
        TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
        Tapjoy.OnVideoError += HandleVideoError;

		// Handlers are attached before connecting so the connect-success callback is not missed.
		// TapjoyConnect skips Connect when already connected.
		TapjoyConnect();
	}

	void OnDisable()
	{
		// Remove Tapjoy managed callbacks
		Tapjoy.OnConnectSuccess -= HandleConnectSuccess;
        Tapjoy.OnGetCurrencyBalanceResponse -= HandleGetCurrencyBalanceResponse;
		TJPlacement.OnContentReady -= HandlePlacementContentReady;
        TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;
        Tapjoy.OnVideoError -= HandleVideoError;
	}

	public void TapjoyConnect()
	{
		if (!Tapjoy.IsConnected) 
		{
			Tapjoy.Connect();
		}
	}

    public void HandleConnectSuccess()
    {
        RequestNoticePlacement();

        RequestVideoPlacement();

        RequestInterstitialPlacement();

        RequestOfferwallPlacement();

        TapjoyReceiveEarnedMoney();
    }

	private void RequestNoticePlacement()
	{
		// Placements may be assigned in the inspector. Only a missing one is created by name, and
		// the same object is reused for later requests.
		if (Placement_Notice == null)
		{
			Placement_Notice = TJPlacement.CreatePlacement("NoticePlacement");
		}
		
		if (Placement_Notice != null)
		{
            Placement_Notice.RequestContent();
		}		
	}

	private void RequestVideoPlacement()
	{
		if (Placement_Video == null)
		{
			Placement_Video = TJPlacement.CreatePlacement("VideoPlacement");
		}
		
		if (Placement_Video != null)
		{
            Placement_Video.RequestContent();
		}		
	}

	private void RequestInterstitialPlacement()
	{
		if (Placement_Interstitial == null)
		{
			Placement_Interstitial = TJPlacement.CreatePlacement("InterstitialPlacement");
		}
		
		if (Placement_Interstitial != null)
		{
            Placement_Interstitial.RequestContent();
		}		
	}

	private void RequestOfferwallPlacement()
	{
		if (Placement_Offerwall == null)
		{
			Placement_Offerwall = TJPlacement.CreatePlacement("OfferwallPlacement");
		}
		
		if (Placement_Offerwall != null)
		{
            Placement_Offerwall.RequestContent();
		}		
	}
	
	public void TapjoyReceiveEarnedMoney()
	{
		Tapjoy.GetCurrencyBalance();
	}

	public void ShowInterstitial()
	{
		// On any failure "tapjoy" is passed so the selector can move on to another network.
		if(Placement_Interstitial != null && Placement_Interstitial.IsContentAvailable()){
			if(Placement_Interstitial.IsContentReady())
				Placement_Interstitial.ShowContent();
			else 
				AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("tapjoy");
		} else {
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("tapjoy");
		}
	}
	
	public void PlayVideo()
	{
		if(Placement_Video != null && Placement_Video.IsContentAvailable()){
			if(Placement_Video.IsContentReady()){
				// Coins are granted as soon as ready content is shown, before the video plays.
				VideoAdManager.giveCoinsForPlayingVideo();
				Placement_Video.ShowContent();
			} else {
				VideoAdManager.ShowVideo_TryAnother("tapjoy");
			}
		} else {
			VideoAdManager.ShowVideo_TryAnother("tapjoy");
		}				
	}
	
	public void ShowOfferwall()
	{
        if (Placement_Offerwall != null && Placement_Offerwall.IsContentAvailable() && Placement_Offerwall.IsContentReady())
        {
            Placement_Offerwall.ShowContent();
        }
        else
        {
			showOfferwall = true;
            RequestOfferwallPlacement();
        }
	}

    public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
    {
        if (balance > 0)
        {
			int number = MyPlayerPrefsManager.loadCoin();
			// The whole reported balance is added to local coins and then spent on Tapjoy, so the
			// next balance query reports only newly earned currency. Example: a balance of 30 with
			// 100 local coins saves 130 and spends 30.
			MyPlayerPrefsManager.saveCoin(number+balance);

			if(TopBarCoinLabel != null && TopBarCoinLabel.enabled)
			{
				TopBarCoinLabel.text = (number+balance).ToString();
			}

			Tapjoy.SpendCurrency(balance);
        }
    }

	public void HandlePlacementContentReady(TJPlacement placement){
		// The notice placement is shown as soon as its content is ready. The offerwall is shown
		// only if ShowOfferwall asked for it while it was loading.
		if (placement.IsContentAvailable () && placement.GetName()==("NoticePlacement")) {
			placement.ShowContent ();
		} else if (placement.GetName()==(Placement_Offerwall.GetName())){
			if(showOfferwall){
				showOfferwall = false;
				placement.ShowContent();
			}
		}
	}
	
	public void HandleVideoError(string status)
	{
		VideoAdManager.ShowVideo_TryAnother("tapjoy");
	}


    public void HandlePlacementContentDismiss(TJPlacement placement)
    {
        // Placements are matched by name. A dismissed notice placement is not requested again
        // here.
        if (placement.GetName() == Placement_Offerwall.GetName())
        {
            RequestOfferwallPlacement();
        }
        else if (placement.GetName() == Placement_Interstitial.GetName())
        {
            RequestInterstitialPlacement();
        }
        else if (placement.GetName() == Placement_Video.GetName())
        {
            RequestVideoPlacement();
        }
    }
	
}
