/*
 * Public ads types: enums for banner placement, gender and native ad type, and hooks for in-app
 * purchases. A custom processor gets a purchase and records a PurchaseResolutionType on it. A
 * default processor checks a sku, handles a completed result through FinishPurchase and supplies
 * an Android public key.
 */
namespace GoogleMobileAds.Api {

	public enum AdPosition {
		Top = 0,
		Bottom = 1,
		TopLeft = 2,
		TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5,
	}

	public enum Gender {
		Unknown = 0,
		Male = 1,
		Female = 2,
	}

	public interface ICustomInAppPurchase {
		string ProductId {
			get;
		}
		void RecordResolution(PurchaseResolutionType resolution);
	}

	public interface ICustomInAppPurchaseProcessor {
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}

	public interface IDefaultInAppPurchaseProcessor {
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
		string AndroidPublicKey {
			get;
		}
	}

	public interface IInAppPurchaseResult {
		string ProductId {
			get;
		}
		void FinishPurchase();
	}

	public enum NativeAdType {
		CustomTemplate = 0,
	}

	public enum PurchaseResolutionType {
		Failure = 0,
		Success = 1,
		Cancelled = 2,
		InvalidProduct = 3,
	}
}
