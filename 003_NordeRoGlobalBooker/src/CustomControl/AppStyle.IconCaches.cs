/*
 * Holds, for each drawn icon or canvas, one set of Android graphics objects that are created once
 * and then reused. Each set has a Paint, a fixed 300 by 300 reference frame, an empty frame, and
 * one RectF and Path pair for each named shape. Each nested class is static and stands alone: none
 * refers to another, and all members are internal, so any code in the same assembly can read or
 * reassign them. Every field is a single static instance, so all users of a class share the same
 * objects. A Paint setting, a point added to a Path or new edges on a RectF stay in place for the
 * next user.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Util;
using Color = Android.Graphics.Color;
using Matrix = Android.Graphics.Matrix;

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        #region canvas declarations

        /// <summary>
        /// Static field initializers run in the order written, before the class's fields are first
        /// used. Every object below therefore exists from the first access, and nothing in this
        /// class builds them again.
        /// </summary>
        internal static class CacheForLogoutMenuCanvas
        {
            /// <summary>
            /// Created with default settings. One instance serves every use of this class, so
            /// whoever draws with it sets each property they rely on, because settings left by an
            /// earlier use remain.
            /// </summary>
            internal static Paint Paint = new Paint();
            /// <summary>
            /// The edges are left 0, top 0, right 300 and bottom 300. Width() and Height() both
            /// give 300 - 0 = 300, and the centre lies at (150, 150). Every cache class in this
            /// file repeats this same box.
            /// </summary>
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            /// <summary>
            /// All four edges start at zero, so IsEmpty is true and Width() and Height() are 0
            /// until something assigns new edges.
            /// </summary>
            internal static RectF ResizedFrame = new RectF();
            /// <summary>
            /// Each shape gets a RectF and a Path under one name stem. Both start empty: the Path
            /// has no contours and the RectF has zero edges. Anything put into them stays, so
            /// building a new shape in them starts from a reset.
            /// </summary>
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Same field layout as the logout cache. Its one shape pair uses the CallOpeartoeMenuIcon
        /// stem, and the stem must be written exactly as it stands to reach these fields.
        /// </summary>
        internal static class CacheForCallOperatorMenuIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            /// <summary>
            /// This RectF and this Path are separate objects. Setting the rectangle's edges does
            /// not change the path, and the reverse is also true.
            /// </summary>
            internal static RectF CallOpeartoeMenuIconShapeRect = new RectF();
            internal static Path CallOpeartoeMenuIconShapePath = new Path();
        }

        /// <summary>
        /// Same fields as the logout cache, but a separate class. Its Paint and Path are distinct
        /// objects, so work on one icon never alters the other.
        /// </summary>
        internal static class CacheForAboutMenuIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Its one shape pair is stored under the FavouritesShape stem. The frames and Paint follow
        /// the shared pattern.
        /// </summary>
        internal static class CacheForFavouritesMenuIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF FavouritesShapeRect = new RectF();
            internal static Path FavouritesShapePath = new Path();
        }

        /// <summary>
        /// One shape pair, under the SettingMenuIconShape stem. The class name says Settings while
        /// the stem says Setting, and callers must use each form as written.
        /// </summary>
        internal static class CacheForSettingsMenuIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF SettingMenuIconShapeRect = new RectF();
            internal static Path SettingMenuIconShapePath = new Path();
        }

        /// <summary>
        /// Same Bezier-named single pair as the about cache. Only the class name separates the two
        /// sets of objects.
        /// </summary>
        internal static class CacheForPromocodeMenuIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// The only shape pair here uses the CarBezier stem rather than plain Bezier.
        /// </summary>
        internal static class CacheForBookATaxiMenuIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF CarBezierRect = new RectF();
            internal static Path CarBezierPath = new Path();
        }

        /// <summary>
        /// One shape pair under the View stem, alongside the common Paint and both frames.
        /// </summary>
        internal static class CacheForBookingMenuIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF ViewRect = new RectF();
            internal static Path ViewPath = new Path();
        }

        /// <summary>
        /// One shape pair, with the stem MenuIconCanvasmenuIconGroup spelled exactly as shown.
        /// </summary>
        internal static class CacheForMenuIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF MenuIconCanvasmenuIconGroupRect = new RectF();
            internal static Path MenuIconCanvasmenuIconGroupPath = new Path();
        }

        /// <summary>
        /// The shape pair is named HomeMenuPath, so the fields read HomeMenuPathRect and
        /// HomeMenuPathPath.
        /// </summary>
        internal static class CacheForHomeMenuIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF HomeMenuPathRect = new RectF();
            internal static Path HomeMenuPathPath = new Path();
        }

        /// <summary>
        /// One shape pair under the ShareMenuIconShape stem. Nothing here is shared with the
        /// share-option caches further down.
        /// </summary>
        internal static class CacheForShareMenuIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF ShareMenuIconShapeRect = new RectF();
            internal static Path ShareMenuIconShapePath = new Path();
        }

        /// <summary>
        /// Five shape pairs, Bezier through Bezier5. Each has its own RectF and Path, so each shape
        /// is held apart from the rest while all of them share one Paint.
        /// </summary>
        internal static class CacheForRidePayMenuIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Bezier2Rect = new RectF();
            internal static Path Bezier2Path = new Path();
            internal static RectF Bezier3Rect = new RectF();
            internal static Path Bezier3Path = new Path();
            internal static RectF Bezier4Rect = new RectF();
            internal static Path Bezier4Path = new Path();
            internal static RectF Bezier5Rect = new RectF();
            internal static Path Bezier5Path = new Path();
        }

        /// <summary>
        /// The largest cache here has seventeen shape pairs: two ovals, eleven beziers and four
        /// rectangles. With the Paint and two frames that makes 17 × 2 + 3 = 37 objects created on
        /// first access. The numbers belong to the names only; Oval3 is the first oval, and this
        /// class has no Oval1 or Oval2 field.
        /// </summary>
        internal static class CacheForParentTrackerMenuIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            /// <summary>
            /// Oval3 and Oval4 come before and after the unnumbered Bezier pair. The number in a
            /// name says nothing about where the field sits in the class.
            /// </summary>
            internal static RectF Oval3Rect = new RectF();
            internal static Path Oval3Path = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Oval4Rect = new RectF();
            internal static Path Oval4Path = new Path();
            internal static RectF Bezier2Rect = new RectF();
            internal static Path Bezier2Path = new Path();
            internal static RectF Bezier3Rect = new RectF();
            internal static Path Bezier3Path = new Path();
            /// <summary>
            /// Rectangle pairs run Rectangle through Rectangle4, spread among the beziers. Each
            /// pair is still its own RectF and Path.
            /// </summary>
            internal static RectF RectangleRect = new RectF();
            internal static Path RectanglePath = new Path();
            internal static RectF Bezier4Rect = new RectF();
            internal static Path Bezier4Path = new Path();
            internal static RectF Bezier5Rect = new RectF();
            internal static Path Bezier5Path = new Path();
            internal static RectF Bezier6Rect = new RectF();
            internal static Path Bezier6Path = new Path();
            internal static RectF Rectangle2Rect = new RectF();
            internal static Path Rectangle2Path = new Path();
            internal static RectF Bezier7Rect = new RectF();
            internal static Path Bezier7Path = new Path();
            internal static RectF Rectangle3Rect = new RectF();
            internal static Path Rectangle3Path = new Path();
            internal static RectF Bezier8Rect = new RectF();
            internal static Path Bezier8Path = new Path();
            internal static RectF Bezier9Rect = new RectF();
            internal static Path Bezier9Path = new Path();
            internal static RectF Rectangle4Rect = new RectF();
            internal static Path Rectangle4Path = new Path();
            /// <summary>
            /// Bezier10 and Bezier11 are separate fields from Bezier and Bezier1 style names. Any
            /// match is on the full stem, not on a prefix.
            /// </summary>
            internal static RectF Bezier10Rect = new RectF();
            internal static Path Bezier10Path = new Path();
            internal static RectF Bezier11Rect = new RectF();
            internal static Path Bezier11Path = new Path();
        }

        /// <summary>
        /// Four shape pairs, Bezier through Bezier4, in numeric order after the unnumbered one.
        /// </summary>
        internal static class CacheForTermsNConditionIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Bezier2Rect = new RectF();
            internal static Path Bezier2Path = new Path();
            internal static RectF Bezier3Rect = new RectF();
            internal static Path Bezier3Path = new Path();
            internal static RectF Bezier4Rect = new RectF();
            internal static Path Bezier4Path = new Path();
        }

        /// <summary>
        /// Three shape pairs named Bezier, Bezier3 and Bezier4. No Bezier2 field exists in this
        /// class, so reaching one by that name fails to compile.
        /// </summary>
        internal static class CacheForPrivacyPolicyIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Bezier3Rect = new RectF();
            internal static Path Bezier3Path = new Path();
            internal static RectF Bezier4Rect = new RectF();
            internal static Path Bezier4Path = new Path();
        }

        /// <summary>
        /// Two shape pairs, Oval then Bezier. The same pair names recur in many caches below, but
        /// each class owns its own objects.
        /// </summary>
        internal static class CacheForDisclaimerIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Same Oval and Bezier pairs as the disclaimer cache, held as separate objects.
        /// </summary>
        internal static class CacheForRateAppIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Oval and Bezier pairs again. A Paint color set while working with this class does not
        /// carry over to the twitter or email caches.
        /// </summary>
        internal static class CacheForFacebookShare
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Only one shape pair, Bezier, unlike the other share caches around it, which also hold an
        /// Oval pair.
        /// </summary>
        internal static class CacheForFriends
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Oval and Bezier pairs, independent of the facebook and email caches with the same field
        /// names.
        /// </summary>
        internal static class CacheForTwitterShare
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Holds Oval, Bezier1 and Bezier. Bezier1 and Bezier are two different fields, so a change
        /// to one path leaves the other untouched.
        /// </summary>
        internal static class CacheForMessageShare
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF Bezier1Rect = new RectF();
            internal static Path Bezier1Path = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Oval and Bezier pairs, matching the other share caches in layout but not in identity.
        /// </summary>
        internal static class CacheForEmailShare
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Three shape pairs: Oval, Bezier and Bezier2.
        /// </summary>
        internal static class CacheForCreditStatusIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Bezier2Rect = new RectF();
            internal static Path Bezier2Path = new Path();
        }

        /// <summary>
        /// Three shape pairs in the order Bezier, Oval, Rectangle. The order only affects
        /// initialization order, since every field is independent.
        /// </summary>
        internal static class CacheForInfoIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF RectangleRect = new RectF();
            internal static Path RectanglePath = new Path();
        }

        /// <summary>
        /// Five shape pairs: Oval, Oval2, Bezier, Bezier3 and Bezier4. As with the privacy policy
        /// cache, no Bezier2 field exists here.
        /// </summary>
        internal static class CacheForNotificationsSettingsIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF Oval2Rect = new RectF();
            internal static Path Oval2Path = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Bezier3Rect = new RectF();
            internal static Path Bezier3Path = new Path();
            internal static RectF Bezier4Rect = new RectF();
            internal static Path Bezier4Path = new Path();
        }

        /// <summary>
        /// Oval and Bezier pairs only.
        /// </summary>
        internal static class CacheForBookingsSettingsIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Oval and Bezier pairs. This class is separate from the card and account settings caches
        /// that follow, and from the PaymentTypeCash cache at the end.
        /// </summary>
        internal static class CacheForPaymentSettingsCashIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Four shape pairs: Oval, Bezier, Rectangle and Rectangle2.
        /// </summary>
        internal static class CacheForPaymentSettingsCardIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            /// <summary>
            /// Rectangle and Rectangle2 are distinct RectF and Path objects, so each rectangle
            /// shape keeps its own bounds.
            /// </summary>
            internal static RectF RectangleRect = new RectF();
            internal static Path RectanglePath = new Path();
            internal static RectF Rectangle2Rect = new RectF();
            internal static Path Rectangle2Path = new Path();
        }

        /// <summary>
        /// Three shape pairs: Oval, Bezier and Oval2. Oval2 is declared after Bezier, not next to
        /// Oval.
        /// </summary>
        internal static class CacheForPaymentSettingsAccountIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Oval2Rect = new RectF();
            internal static Path Oval2Path = new Path();
        }

        /// <summary>
        /// Oval and Bezier pairs. The class name uses the lowercase form Cartype, unlike
        /// CarTypeCarouselCanvas below, and C# names are case-sensitive.
        /// </summary>
        internal static class CacheForCartypeSettingsIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Oval and Bezier pairs, laid out like the other single-oval settings caches.
        /// </summary>
        internal static class CacheForTipSettingsIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Oval and Bezier pairs. The class name says Setting, not Settings, and must be written
        /// that way.
        /// </summary>
        internal static class CacheForDriverSettingIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Oval and Bezier pairs.
        /// </summary>
        internal static class CacheForSearchIcon
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF OvalRect = new RectF();
            internal static Path OvalPath = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// The same five pair names as the ride-pay menu cache, Bezier through Bezier5, held in
        /// separate objects. Changing one class's paths or Paint does not affect the other.
        /// </summary>
        internal static class CacheForRidePayCarousel
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Bezier2Rect = new RectF();
            internal static Path Bezier2Path = new Path();
            internal static RectF Bezier3Rect = new RectF();
            internal static Path Bezier3Path = new Path();
            internal static RectF Bezier4Rect = new RectF();
            internal static Path Bezier4Path = new Path();
            internal static RectF Bezier5Rect = new RectF();
            internal static Path Bezier5Path = new Path();
        }

        /// <summary>
        /// Bezier, Rectangle and Rectangle2 pairs. These are the card settings cache's pairs
        /// without the Oval, kept as their own objects.
        /// </summary>
        internal static class CacheForPaymentTypeCredit
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF RectangleRect = new RectF();
            internal static Path RectanglePath = new Path();
            internal static RectF Rectangle2Rect = new RectF();
            internal static Path Rectangle2Path = new Path();
        }

        /// <summary>
        /// One Bezier pair with the standard Paint and frames.
        /// </summary>
        internal static class CacheForCarTypeCarouselCanvas
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }

        /// <summary>
        /// Two shape pairs, Bezier and Bezier2.
        /// </summary>
        internal static class CacheForEstimateFareCarouselCanvas
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF Bezier2Rect = new RectF();
            internal static Path Bezier2Path = new Path();
        }

        /// <summary>
        /// Four shape pairs: one Bezier and three rectangles, Rectangle through Rectangle3.
        /// </summary>
        internal static class CacheForRemarksCarouselCanvas
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
            internal static RectF RectangleRect = new RectF();
            internal static Path RectanglePath = new Path();
            internal static RectF Rectangle2Rect = new RectF();
            internal static Path Rectangle2Path = new Path();
            internal static RectF Rectangle3Rect = new RectF();
            internal static Path Rectangle3Path = new Path();
        }
        /// <summary>
        /// Four shape pairs: Oval2, Oval4, Oval6 and Bezier. The even numbers are only labels; this
        /// class has no Oval, Oval1, Oval3 or Oval5 field.
        /// </summary>
        internal static class CacheForPaymentTypeCash
        {
            internal static Paint Paint = new Paint();
            internal static RectF OriginalFrame = new RectF(0, 0, 300, 300);
            internal static RectF ResizedFrame = new RectF();
            internal static RectF Oval2Rect = new RectF();
            internal static Path Oval2Path = new Path();
            internal static RectF Oval4Rect = new RectF();
            internal static Path Oval4Path = new Path();
            /// <summary>
            /// Oval6 is the last oval pair. Like every field in this file, it is created once,
            /// empty, and keeps whatever is later put into it.
            /// </summary>
            internal static RectF Oval6Rect = new RectF();
            internal static Path Oval6Path = new Path();
            internal static RectF BezierRect = new RectF();
            internal static Path BezierPath = new Path();
        }
        #endregion
    }
}
