/*
 * Public ad and in-app purchase types: enums for ad placement, gender, native ad kind and purchase
 * outcome, plus interfaces through which a purchase exposes its product id and is handed to a
 * processor.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }

    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    public enum NativeAdType
    {
        CustomTemplate = 0
    }

    public enum PurchaseResolutionType
    {
        Failure = 0,
        Success = 1,
        Cancelled = 2,
        InvalidProduct = 3
    }

    public interface ICustomInAppPurchase
    {
        string ProductId { get; }

        /// <summary>
        /// The outcome is reported as one of the PurchaseResolutionType values above.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    public interface ICustomInAppPurchaseProcessor
    {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Answers by bool for a single product id.
        /// </summary>
        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }

    public interface IInAppPurchaseResult
    {
        string ProductId { get; }

        void FinishPurchase();
    }
}
