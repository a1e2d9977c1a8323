/*
 * Prints bitmaps through a PrintDocument and stretches each one to the page's visible bounds. One
 * constructor prints a single bitmap on one page. The other prints a list with one image per page,
 * tracking the index in _pageCount, which Print resets before each run so the same printer can
 * print again.
 */
#region Using...
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
#endregion

namespace InternetOrder
{
	public class ImagePrinter : IPrinter
	{
		private readonly Bitmap _image;
		private readonly IList<Bitmap> _images;
		private PrintDocument _document;
		private readonly PrinterSettings _printerSettings;
		private int _pageCount;

		public ImagePrinter(Bitmap image, PrinterSettings printerSettings)
		{
			_image = image;
			_printerSettings = printerSettings;
			Initialize_OnePicture();
		}

		public ImagePrinter(IList<Bitmap> images, PrinterSettings printerSettings)
		{
			_images = images;
			_printerSettings = printerSettings;
			Initialize_SomePictures();
		}

		private void DocumentOnPrintPage(object sender, PrintPageEventArgs e)
		{
			e.Graphics.DrawImage(_image, 0, 0, e.Graphics.VisibleClipBounds.Width, e.Graphics.VisibleClipBounds.Height);
		}

		private void Initialize_SomePictures()
		{
			_document = new PrintDocument { PrinterSettings = _printerSettings };
			_document.PrintPage += DocumentOnPrintSomePages;
		}

		/// <summary>
		/// Called once per page: with three images it draws indices 0, 1 and 2 and sets
		/// HasMorePages to false after the third; with none it draws nothing and stops after one
		/// call.
		/// </summary>
		private void DocumentOnPrintSomePages(object sender, PrintPageEventArgs e)
		{
			if (_images.Count > 0)
				e.Graphics.DrawImage(_images[_pageCount], 0, 0, e.Graphics.VisibleClipBounds.Width, e.Graphics.VisibleClipBounds.Height);
			_pageCount++;
			e.HasMorePages = _images.Count > _pageCount;
		}

		private void Initialize_OnePicture()
		{
			_document = new PrintDocument { PrinterSettings = _printerSettings };
			_document.PrintPage += DocumentOnPrintPage;
		}

		public void Print()
		{
			try
			{
				_pageCount = 0;
				_document.Print();
			}
			catch (System.Exception)
			{
				throw;
			}
		}
	}
}
