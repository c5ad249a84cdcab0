// Stand-in for the Tapjoy SDK (namespace TapjoyUnity): Tapjoy and TJPlacement. No network.
// Connecting succeeds at once; the currency balance comes from TAPJOY_BALANCE (0 by default);
// placements get content when ADS_READY lists tapjoy.
using System;
using UnityEngine;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static event Action OnConnectSuccess;
		public static event Action<string, int> OnGetCurrencyBalanceResponse;
		public static event Action<string> OnVideoError;

		private static int? balance;

		static Tapjoy()
		{
			// Forgotten with the scene: the connection, the balance read and the scene's handlers.
			Engine.Resetting += () =>
			{
				IsConnected = false;
				balance = null;
				OnConnectSuccess = null;
				OnGetCurrencyBalanceResponse = null;
				OnVideoError = null;
			};
		}

		public static bool IsConnected { get; private set; }

		public static void Connect()
		{
			IsConnected = true;
			if (balance == null)
			{
				int value;
				int.TryParse(Environment.GetEnvironmentVariable("TAPJOY_BALANCE"), out value);
				balance = value;
			}
			OnConnectSuccess?.Invoke();
		}

		// Answers in the next frame with the balance of that moment.
		public static void GetCurrencyBalance()
		{
			Engine.Later(() => OnGetCurrencyBalanceResponse?.Invoke("Coins", balance ?? 0));
		}

		public static void SpendCurrency(int amount)
		{
			balance = Math.Max(0, (balance ?? 0) - amount);
		}
	}

	public class TJPlacement
	{
		public static event Action<TJPlacement> OnContentReady;
		public static event Action<TJPlacement> OnContentDismiss;

		private string name;
		private bool hasContent;

		static TJPlacement()
		{
			Engine.Resetting += () =>
			{
				OnContentReady = null;
				OnContentDismiss = null;
			};
		}

		private TJPlacement(string name)
		{
			this.name = name;
		}

		public static TJPlacement CreatePlacement(string name)
		{
			return new TJPlacement(name);
		}

		public string GetName()
		{
			return name;
		}

		// In the next frame, when tapjoy has an ad ready, the content arrives and OnContentReady is raised.
		public void RequestContent()
		{
			Engine.Later(() =>
			{
				if (AdSetting.IsReady("tapjoy"))
				{
					hasContent = true;
					OnContentReady?.Invoke(this);
				}
			});
		}

		public bool IsContentAvailable()
		{
			return hasContent;
		}

		public bool IsContentReady()
		{
			return hasContent;
		}

		// Shows and uses up the content; it is dismissed in the next frame.
		public void ShowContent()
		{
			if (!hasContent)
			{
				return;
			}
			hasContent = false;
			AdSetting.Show("tapjoy " + name);
			Engine.Later(() => OnContentDismiss?.Invoke(this));
		}
	}
}
