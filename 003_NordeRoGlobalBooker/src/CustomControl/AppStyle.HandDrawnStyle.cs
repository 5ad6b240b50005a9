/*
 * Renders vector drawing routines into Android bitmaps and works out how a design-size frame fits
 * into a target rectangle. Each ImageOf method allocates an ARGB_8888 bitmap as wide as
 * targetFrame.Right and as tall as targetFrame.Bottom. It wraps the bitmap in a Canvas, calls the
 * matching Draw method with AspectFit and the caller's colours, and returns the bitmap, so the
 * caller gets a new image on every call. ImageOfMapAccessory differs: it keeps its first bitmap in
 * a static field and returns that bitmap on later calls. ResizingBehaviorApply does not return a
 * rectangle; it writes its answer into one the caller supplies.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Widget;

namespace NordeRo.GlobalBooker.CustomControl
{
    public partial class AppStyle
    {
        /// <summary>
        /// The bitmap is sized from Right and Bottom, not Width and Height, so the frame's left and
        /// top offset stays inside the bitmap. A frame (10,10,40,40) gives a 40 by 40 bitmap whose
        /// first 10 pixels on the left and top stay transparent. The int cast truncates, so 40.9
        /// becomes 40, and a size of 0 or less makes Bitmap.CreateBitmap throw.
        /// </summary>
        public static Bitmap ImageOfCartypeSettingsIcon(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            // fillColor and innerFillColor are packed ARGB colour ints passed through unchanged.
            // The two-colour variants differ from the one-colour ones only in forwarding the
            // second colour.
            DrawCartypeSettingsIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);
            return image;
        }
        public static Bitmap ImageOfTipSettingsIcon(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawTipSettingsIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);
            return image;
        }

        public static Bitmap ImageOfDriverSettingIcon(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawDriverSettingIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);
            return image;
        }

        public static Bitmap ImageOfSearchIcon(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawSearchIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);
            return image;
        }

        /// <summary>
        /// This and the other single-colour variants follow the same allocate, draw and return
        /// steps. The bitmap is not recycled here, so whoever receives it must release it.
        /// </summary>
        public static Bitmap ImageOfRidePayCarousel(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawRidePayCarousel(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfPaymentTypeCredit(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawPaymentTypeCredit(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfCarTypeCarouselCanvas(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawCarTypeCarouselCanvas(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfEstimateFareCarouselCanvas(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawEstimateFareCarouselCanvas(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfRemarksCarouselCanvas(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawRemarksCarouselCanvas(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfPaymentTypeCash(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawPaymentTypeCash(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfBidCarouselCanvas(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawBidCarouselCanvas(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfFastTrackFeeCarouselCanvas(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawFastTrackFeeCarouselCanvas(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfPaymentTypeAccount(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawPaymentTypeAccount(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfPromocodeCarousel(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawPromocodeCarousel(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfPreferredService(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawPreferredService(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfDownArrowCanvas(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawDownArrowCanvas(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfDismissIcon(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawDismissIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfWorkLocation(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawWorkLocation(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);
            return image;
        }
        public static Bitmap ImageOfHomeLocation(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawHomeLocation(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);
            return image;
        }
        public static Bitmap ImageOfFavouriteLocation(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawFavouriteLocation(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);
            return image;
        }
        public static Bitmap ImageOfCameraIcon(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawCameraIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfCardIcon(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawCardIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfDeleteIcon(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawDeleteIcon(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfRidePin(RectF targetFrame, int fillColor, int innerFillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawRidePin(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, innerFillColor);
            return image;
        }

        /// <summary>
        /// Holds the bitmap from the first ImageOfMapAccessory call. The field is internal, so
        /// other code in the assembly can set it back to null, and the next call then draws a new
        /// bitmap.
        /// </summary>
        internal static Bitmap imageOfMapAccessory = null;
        /// <summary>
        /// Takes no colour, and DrawMapAccessory is called without one.
        /// </summary>
        public static Bitmap ImageOfMapAccessory(RectF targetFrame)
        {
            // Once the bitmap is cached, targetFrame is ignored. A first call with (0,0,48,48) and
            // a later call with (0,0,96,96) both get the 48 by 48 bitmap.
            if (imageOfMapAccessory != null)
            {
                return imageOfMapAccessory;
            }

            // The field is assigned before drawing, so if DrawMapAccessory throws, later calls
            // return this undrawn bitmap.
            imageOfMapAccessory = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(imageOfMapAccessory);

            DrawMapAccessory(canvas, targetFrame, ResizingBehavior.AspectFit);
            return imageOfMapAccessory;
        }
        public static Bitmap ImageOfLeftArrow(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawLeftArrow(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }
        public static Bitmap ImageOfRightArrow(RectF targetFrame, int fillColor)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawRightArrow(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor);
            return image;
        }

        /// <summary>
        /// trackingCount reaches DrawTrackMyTaxi as a string, so any formatting of the count must
        /// happen before this call.
        /// </summary>
        public static Bitmap ImageOfTrackMyTaxi(RectF targetFrame, int fillColor, String trackingCount)
        {
            Bitmap image = Bitmap.CreateBitmap((int)targetFrame.Right, (int)targetFrame.Bottom, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(image);

            DrawTrackMyTaxi(canvas, targetFrame, ResizingBehavior.AspectFit, fillColor, trackingCount);
            return image;
        }

        /// <summary>
        /// Fits rect into target according to behavior and stores the fitted box in result; rect
        /// and target are only read. Stretch gives target itself, while the aspect modes scale rect
        /// evenly and centre it on target.
        /// </summary>
        public static void ResizingBehaviorApply(ResizingBehavior behavior, RectF rect, RectF target, RectF result)
        {
            // Equal rectangles need no scaling, and a null target leaves nothing to fit into, so
            // in both cases rect is copied unchanged.
            if (rect.Equals(target) || target == null)
            {
                result.Set(rect);
                return;
            }

            // Stretch fills target exactly and ignores rect's aspect ratio, so a 300 by 300 rect
            // in a 100 by 50 target becomes 100 by 50.
            if (behavior == ResizingBehavior.Stretch)
            {
                result.Set(target);
                return;
            }

            // Abs keeps the ratios positive when a rectangle is inverted, with right less than
            // left. A rect of zero width or height makes the float division give infinity or NaN.
            var _scaledWidthRatio = System.Math.Abs(target.Width() / rect.Width());
            var _scaledHeightRatio = System.Math.Abs(target.Height() / rect.Height());

            // scale stays 0 for any behavior value the switch does not list, which shrinks result
            // to a point at target's centre.
            float scale = 0;

            switch (behavior)
            {
                // Example with rect (0,0,300,300) and target (0,0,100,50): the ratios are 0.333
                // and 0.167. AspectFit takes 0.167, so the whole rect fits inside target as a 50
                // by 50 box.
                case ResizingBehavior.AspectFit:
                    scale = System.Math.Min(_scaledWidthRatio, _scaledHeightRatio);
                    break;
                // With the same numbers AspectFill takes 0.333, giving a 100 by 100 box that
                // covers target and overflows it by 25 above and below.
                case ResizingBehavior.AspectFill:
                    scale = System.Math.Max(_scaledWidthRatio, _scaledHeightRatio);
                    break;
                // Center keeps rect's own size and only moves it, so a 300 by 300 rect centred in
                // a 100 by 50 target spans (-100,-125,200,175).
                case ResizingBehavior.Center:
                    scale = 1;
                    break;
            }

            var scaledWidth = System.Math.Abs(rect.Width() * scale);
            var scaledHeight = System.Math.Abs(rect.Height() * scale);

            // The box is centred on target. In the AspectFit example the centre is (50,25), and
            // the 50 by 50 box gives result (25,0,75,50).
            result.Set(target.CenterX() - scaledWidth / 2, target.CenterY() - scaledHeight / 2, target.CenterX() + scaledWidth / 2, target.CenterY() + scaledHeight / 2);
        }
    }
}
