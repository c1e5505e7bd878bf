/*
 * Exports the items of a WPF list view as a paged XPS file. XpsExportListCollectionView copies the
 * view's items, cuts them into chunks of amountPerPage and builds a FixedDocument with one page
 * per chunk. Each page holds a new instance of the given user control type, with the chunk as its
 * DataContext. SaveCurrentDocument asks for a target file, writes the document and previews it in
 * a new instance of the given window type. Controls and windows are created through
 * Activator.CreateInstance, so their types need public parameterless constructors.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using Microsoft.Win32;

namespace Garvedex.Environment.Helper
{
    public static class XpxExportHelper
    {
        /// <summary>
        /// Only the types of uc and window are used; the passed instances themselves never appear
        /// on a page or on screen.
        /// </summary>
        public static void XpsExportListCollectionView(UserControl uc, Window window, ListCollectionView viewList, int amountPerPage, string fileName)
        {
            List<object> contentForPage = new List<object>();
            // Each inner list becomes one page's DataContext; an empty view still yields one empty
            // chunk and so one page.
            contentForPage.AddRange(CreateListsForPagesDynamic(ConvertListViewToList(viewList), amountPerPage));

            List<UserControl> UsercontrolList = new List<UserControl>();

            for (var i = 0; i < contentForPage.Count; i++)
            {
                // These instances serve only as type carriers; CreateFixedDocumentDynamic creates
                // another instance for each page.
                dynamic tmpUc = Activator.CreateInstance(uc.GetType());
                UsercontrolList.Add(tmpUc);
            }

            FixedDocument fixedDoc = CreateFixedDocumentDynamic(UsercontrolList, contentForPage);
            SaveCurrentDocument(fileName, fixedDoc, window);
        }

        /// <summary>
        /// Teilt eine ListViewCollection abhängig von der Anzahl der Usercontrols pro Seite (amountControlsPerPage) auf
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="listItems">List<typeparamref name="T" />> listItems</param>
        /// <param name="amountControlsPerPage">int amountControlsPerPage</param>
        /// <returns></returns>
        public static List<List<T>> CreateListsForPagesDynamic<T>(List<T> listItems, int amountControlsPerPage)
        {
            // Example with amountControlsPerPage 2 and items a–e: a and b fill a chunk, c closes
            // it, and the loop ends with [a,b],[c,d],[e]. Empty input returns one empty list.
            int i = 0;
            int maxItemsPerPage = amountControlsPerPage;
            List<T> tmpList = new List<T>();
            List<List<T>> returnList = new List<List<T>>();
            foreach (T item in listItems)
            {
                // A full chunk is stored only when the next item arrives, so the last, possibly
                // partial chunk is added after the loop.
                if (i == maxItemsPerPage)
                {
                    returnList.Add(tmpList);
                    tmpList = new List<T>();
                    i = 0;
                }
                tmpList.Add(item);
                i++;
            }
            returnList.Add(tmpList);
            return returnList;
        }

        public static List<object> ConvertListViewToList(ListCollectionView lViewCollection)
        {
            List<object> lList = new List<object>();
            // Enumerating the view yields items in its current filtered and sorted order, not the
            // raw source order.
            foreach (object lObject in lViewCollection)
                lList.Add(lObject);
            return lList;
        }

        public static FixedDocument CreateFixedDocumentDynamic(List<UserControl> ucList, List<object> contentForPage)
        {
            Size pagesize = new Size(793.92, 1122.24);
            // Pads ucList by repeating its last entry until every content chunk has a control; an
            // empty ucList with any content throws here.
            while (ucList.Count < contentForPage.Count)
            {
                ucList.Add(ucList[ucList.Count - 1]);
            }
            FixedDocument m_fixedDoc = new FixedDocument {IsEnabled = false};
            m_fixedDoc.DocumentPaginator.PageSize = pagesize;

            // One page per ucList entry; pages beyond contentForPage get no DataContext.
            for (var i = 0; i <= ucList.Count - 1; i++)
            {
                PageContent pageContent = new PageContent {IsEnabled = false, IsManipulationEnabled = false};
                pageContent.Width = pagesize.Width;
                pageContent.Height = pagesize.Height;
                FixedPage fixedPage = new FixedPage {Margin = new Thickness(40), IsEnabled = false, IsManipulationEnabled = false};
                // A fresh instance per page is needed because the padded list repeats one object,
                // and a WPF element can have only one parent.
                dynamic tmpUc = Activator.CreateInstance(ucList[i].GetType());
                // Minus 80 matches the 40-unit margin on both sides, e.g. 793.92 − 80 = 713.92;
                // the height subtracts 150, leaving 70 units beyond the margins.
                tmpUc.Width = pagesize.Width - 80;
                tmpUc.Height = pagesize.Height - 150;
                if (i < contentForPage.Count)
                {
                    tmpUc.DataContext = contentForPage[i];
                }
                tmpUc.VerticalAlignment = VerticalAlignment.Stretch;
                tmpUc.HorizontalAlignment = HorizontalAlignment.Stretch;
                tmpUc.VerticalContentAlignment = VerticalAlignment.Stretch;
                tmpUc.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                fixedPage.Children.Add(tmpUc);
                // ununbedingt per IAddChild hinzufügen ! 
                ((IAddChild) pageContent).AddChild(fixedPage);
                m_fixedDoc.Pages.Add(pageContent);
            }
            return m_fixedDoc;
        }

      
        /// <summary>
        /// Does nothing if the dialog is cancelled or the document is null.
        /// </summary>
        public static void SaveCurrentDocument(string fileName, FixedDocument m_fixedDoc, Window window)
        {
            var sfd = new SaveFileDialog {FileName = fileName, DefaultExt = ".xps", Filter = "XPS Documents (.xps)|*.xps"};
            bool? result = sfd.ShowDialog();
            if (result == true)
            {
                //Save XPS
                string filename = sfd.FileName;
                if (m_fixedDoc != null)
                {
                    if (System.IO.File.Exists(filename))
                    {
                        // Removing the old file makes XpsDocument create a new package instead of
                        // opening the existing one.
                        System.IO.File.Delete(filename);
                    }
                    FixedDocument doc = m_fixedDoc;
                    XpsDocument xpsd = new XpsDocument(filename, System.IO.FileAccess.ReadWrite);
                    System.Windows.Xps.XpsDocumentWriter xw = XpsDocument.CreateXpsDocumentWriter(xpsd);
                    xw.Write(doc);

                    DocumentViewer docViewer = new DocumentViewer();
                    docViewer.Document = xpsd.GetFixedDocumentSequence();
                    dynamic tmpWindow = Activator.CreateInstance(window.GetType());
                    tmpWindow.Content = docViewer;
                    // ShowDialog blocks until the preview closes; the package stays open until
                    // then because the viewer reads pages from it.
                    tmpWindow.ShowDialog();

                    xpsd.Close();
                }
            }
        }
        /// <summary>
        /// Returns the same page size and settings as CreateFixedDocumentDynamic, but nothing is
        /// linked: the caller must add fixedPage to pageContent and pageContent to the document.
        /// </summary>
        public static void PrepareFixedDocument(out Size pagesize, out PageContent pageContent, out FixedPage fixedPage, out FixedDocument m_fixedDoc)
        {
            pagesize = new Size(793.92, 1122.24);
            m_fixedDoc = new FixedDocument {IsEnabled = false};
            m_fixedDoc.DocumentPaginator.PageSize = pagesize;
            pageContent = new PageContent {IsEnabled = false, IsManipulationEnabled = false};
            fixedPage = new FixedPage {Margin = new Thickness(40), IsEnabled = false};
        }

        /// <summary>
        /// Capture or convert a control to a BitmapSource
        /// </summary>
        /// <param name="control">Control to be captured</param>
        /// <param name="dpiX">96 best for web</param>
        /// <param name="dpiY">96 best for web</param>
        /// <returns>BitmapSource of captured control</returns>
        public static BitmapSource CaptureScreen(Control control, double dpiX, double dpiY)
        {
            // The bitmap size comes from the laid-out ActualWidth/ActualHeight truncated to int,
            // e.g. 120.6 becomes 120.
            var rtb = new RenderTargetBitmap((int)control.ActualWidth, (int)control.ActualHeight, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
            rtb.Render(control);
            return rtb;
        }
    }
}
