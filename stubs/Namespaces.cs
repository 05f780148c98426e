// Stand-in for imported packages that the scripts use nothing from: their namespaces, empty.
namespace DG.Tweening { }
namespace GameAnalyticsSDK { }
namespace UnityStandardAssets._2D { }
namespace Analytics { }
namespace EnumTypes { }
namespace BansheeGz.BGSpline.Curve { }
namespace DarkArtsStudios.ScreenshotCreator { }
namespace AppAdvisory.Ads { }
