/*
 * Builds a horizontal strip of 16×16 status icons for a product from its СтрокаСправочника flags.
 * The three CreateImage overloads share one layout: icons are gathered in a fixed order (НТВ, ОСГ,
 * ЖВ, Новинка, Фасовка above zero, СД), drawn left to right with a 3-pixel gap, and each resource
 * image is disposed after drawing. They differ only in an extra leading icon for a changed item or
 * a trailing icon for stock on the way. GetImageFromBytes turns raw image bytes into a Bitmap.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using InternetOrder.ru.lannovan_omsk.server1c;
using System.ComponentModel;

namespace InternetOrder
{
    public static class ImageHelper
    {
        /// <summary>
        /// Returns a 1×1 bitmap rather than null when there is no glossary row or no flag is set,
        /// so every call yields an Image.
        /// </summary>
        public static Image CreateImage(СтрокаСправочника glossary)
        {
            if (glossary == null)
                return new Bitmap(1, 1);

            var images  = new List<Image>();

            if (glossary != null)
            {
                if (glossary.НТВ)
                {
                    images.Add(InternetOrder.Properties.Resources.non_marketable);
                }
                if (glossary.ОСГ)
                {
                    images.Add(InternetOrder.Properties.Resources.clock);
                }
                if (glossary.ЖВ)
                {
                    images.Add(InternetOrder.Properties.Resources.vital);
                }
                if (glossary.Новинка)
                {
                    images.Add(InternetOrder.Properties.Resources.hot);
                }
                if (glossary.Фасовка > 0)
                {
                    images.Add( InternetOrder.Properties.Resources.package);
                }
                if (glossary.СД)
                {
                    images.Add(InternetOrder.Properties.Resources.pill_blue);
                }
            }
            if (images.Count == 0)
                return new Bitmap(1, 1);
            int xOffset   = 0;
            int imgHeight = 16;
            // Width is icons × 16 plus a 3-pixel gap between each pair: three icons give 3 × 16 +
            // 2 × 3 = 54 pixels, drawn at x = 0, 19 and 38.
            int width = images.Count * imgHeight + (images.Count - 1) * 3;
            // The strip goes back to the caller, which then owns it and its disposal.
            Bitmap strip = new Bitmap(width, imgHeight);
            using (Graphics g = Graphics.FromImage(strip))
            {
                foreach (var img in images)
                {
                    g.DrawImage(img,
                                xOffset,
                                0,
                                imgHeight,
                                imgHeight);
                    xOffset += imgHeight + 3;
                    // Each resource read is a new bitmap; it is drawn once and released.
                    img.Dispose();
                }
            }
            return strip;
        }
		
		/// <summary>
		/// The money icon comes first when changed is true, but a null glossary still returns the
		/// 1×1 bitmap before changed is looked at.
		/// </summary>
		public static Image CreateImage(СтрокаСправочника glossary, bool changed)
        {
            if (glossary == null)
                return new Bitmap(1, 1);

            var images = new List<Image>();
			if(changed)
				images.Add(InternetOrder.Properties.Resources.money2);
            if (glossary != null)
            {
                if (glossary.НТВ)
                {
                    images.Add(InternetOrder.Properties.Resources.non_marketable);
                }
                if (glossary.ОСГ)
                {
                    images.Add(InternetOrder.Properties.Resources.clock);
                }
                if (glossary.ЖВ)
                {
                    images.Add(InternetOrder.Properties.Resources.vital);
                }
                if (glossary.Новинка)
                {
                    images.Add(InternetOrder.Properties.Resources.hot);
                }
                if (glossary.Фасовка > 0)
                {
                    images.Add(InternetOrder.Properties.Resources.package);
                }
                if (glossary.СД)
                {
                    images.Add(InternetOrder.Properties.Resources.pill_blue);
                }
            }
            if (images.Count == 0)
                return new Bitmap(1, 1);
            int xOffset = 0;
            int imgHeight = 16;
            // Same width rule, counting the money icon: changed plus two flags gives 3 × 16 + 2 ×
            // 3 = 54.
            int width = images.Count * imgHeight + (images.Count - 1) * 3;
            Bitmap strip = new Bitmap(width, imgHeight);
            using (Graphics g = Graphics.FromImage(strip))
            {
                foreach (var img in images)
                {
                    g.DrawImage(img,
                                xOffset,
                                0,
                                imgHeight,
                                imgHeight);
                    xOffset += imgHeight + 3;
                    // Each resource read is a new bitmap; it is drawn once and released.
                    img.Dispose();
                }
            }
            return strip;
        }

        /// <summary>
        /// Adds a delivery icon last for goods on the way but not in stock; a null price only skips
        /// that icon, while a null glossary still returns the 1×1 bitmap.
        /// </summary>
        public static Image CreateImage(СтрокаСправочника glossary, СтрокаПрайса price)
        {
            if (glossary == null)
                return new Bitmap(1, 1);

            var images = new List<Image>();

            if (glossary != null)
            {
                if (glossary.НТВ)
                {
                    images.Add(InternetOrder.Properties.Resources.non_marketable);
                }
                if (glossary.ОСГ)
                {
                    images.Add(InternetOrder.Properties.Resources.clock);
                }
                if (glossary.ЖВ)
                {
                    images.Add(InternetOrder.Properties.Resources.vital);
                }
                if (glossary.Новинка)
                {
                    images.Add(InternetOrder.Properties.Resources.hot);
                }
                if (glossary.Фасовка > 0)
                {
                    images.Add( InternetOrder.Properties.Resources.package);
                }
                if (glossary.СД)
                {
                    images.Add(InternetOrder.Properties.Resources.pill_blue);
                }
            }
            // Example: КоличествоВПути 10 with Количество 0 adds the icon; Количество 1, or
            // КоличествоВПути 0, does not.
            if (price != null && price.КоличествоВПути > 0 &&  price.Количество == 0)
                images.Add(InternetOrder.Properties.Resources.delivery);
            
            if (images.Count == 0)
                return new Bitmap(1, 1);
            int xOffset = 0;
            int imgHeight = 16;
            int width = images.Count * imgHeight + (images.Count - 1) * 3;
            Bitmap strip = new Bitmap(width, imgHeight);
            using (Graphics g = Graphics.FromImage(strip))
            {
                foreach (var img in images)
                {
                    g.DrawImage(img,
                                xOffset,
                                0,
                                imgHeight,
                                imgHeight);
                    xOffset += imgHeight + 3;
                    // Each resource read is a new bitmap; it is drawn once and released.
                    img.Dispose();
                }
            }
            return strip;
        }

        /// <summary>
        /// Uses the Bitmap converter registered with TypeDescriptor to read the bytes and casts its
        /// result to Bitmap.
        /// </summary>
        public static Bitmap GetImageFromBytes (this byte[] array)
        {
            TypeConverter tc = TypeDescriptor.GetConverter (typeof(System.Drawing.Bitmap));                     
            return (Bitmap)tc.ConvertFrom (array);
        }
    }
}
