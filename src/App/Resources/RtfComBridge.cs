/*
 * Drives a word processor automation object through late-bound reflection calls to turn a file
 * into RTF text and to save RTF text as a document file. One shared static instance is created
 * from a ProgID by EnsureComInstance, reused by both conversion paths and released by
 * ReleaseComInstance. ConvertTextToRtf clears the clipboard, opens the file, invokes members on
 * the document, closes it and reads RTF back from the clipboard. SaveWordDocument writes RTF to a
 * temp file, opens that file and saves it to the node's path. Every member name comes from
 * StringResources3 by number, and each path forces garbage collection afterwards to drop COM
 * references.
 */
using System;
using DocumentOrganizer;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Text;


namespace App.Resources
{
    class RtfComBridge
    {
        /// <summary>
        /// This value is passed as the second argument of the save call in SaveWordDocument; it is
        /// boxed once because late-bound arguments travel as an object array.
        /// </summary>
        private static object saveFormat = 16;

        /// <summary>
        /// Null until EnsureComInstance runs, and null again after ReleaseComInstance.
        /// </summary>
        public static object ComInstance = null; //ｗｏｒｄ

        /// <summary>
        /// ファイルを開き、クリップボード経由でRtfを取得します
        /// </summary>
        /// <param name="path"></param>
        public static string ConvertTextToRtf(string path)
        {
            // These are declared before the try so the finally block can still close the document
            // and drop references when a step fails partway.
            object document = null;
            object item = null;
            object target = null;
            object documents = null;
            object fileName = null;
            object Missing = System.Reflection.Missing.Value;
            
            try
            {
                // 砂時計表示に変わる
                Cursor.Current = Cursors.WaitCursor;

                // クリップボードを空（null）にします。
                Clipboard.Clear();

                // Reuses the shared instance if it still responds, otherwise creates a new one.
                EnsureComInstance();

                fileName = path;

                // GetProperty is combined with InvokeMethod so each name resolves whether the
                // member is a property or a method; the chain runs instance, collection, opened
                // document, item 1, target.
                documents = ComInstance.GetType().InvokeMember(StringResources3.GetString(14547), System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.GetProperty, null, ComInstance, null);
                document = documents.GetType().InvokeMember(StringResources3.GetString(56771), System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.GetProperty, null, documents, new object[] { fileName });

                // Waits 100 ms after opening, and again after the two target calls, before the
                // next step.
                System.Threading.Thread.Sleep(100);

                item = document.GetType().InvokeMember(StringResources3.GetString(56780), System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.GetProperty, null, document, new object[] { 1 });
                target = item.GetType().InvokeMember(StringResources3.GetString(56795), System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.GetProperty, null, item, null);
                // IgnoreReturn is set because these calls are made only for their effect.
                target.GetType().InvokeMember(StringResources3.GetString(56814), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.IgnoreReturn, null, target, null);
                target.GetType().InvokeMember(StringResources3.GetString(56835), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.IgnoreReturn, null, target, null);

                System.Threading.Thread.Sleep(100);

                // Closes the document before the clipboard is read; finally makes the same call
                // again and swallows any error from it.
                document.GetType().InvokeMember(StringResources3.GetString(11503), System.Reflection.BindingFlags.InvokeMethod, null, document, null);

                IDataObject iData;
                // The clipboard read is tried up to three times; a third failure is rethrown, then
                // caught by the outer catch, so the method returns null.
                try
                {
                    iData = Clipboard.GetDataObject();
                }
                catch
                {
                    try
                    {
                        iData = Clipboard.GetDataObject();
                    }
                    catch
                    {
                        try
                        {
                            iData = Clipboard.GetDataObject();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }

                }

                // If the clipboard holds no RTF, GetData returns null and ToString throws; the
                // outer catch turns that into a null result.
                string rtfText = iData.GetData(DataFormats.Rtf).ToString();

                // The finally block still runs after this return, so the document is closed and
                // references are collected.
                return rtfText;
            }
            catch (Exception ex)
            {

            }
            finally
            {
                try
                {
                    // If opening failed, document is null here; the resulting exception is
                    // swallowed.
                    document.GetType().InvokeMember(StringResources3.GetString(11503), System.Reflection.BindingFlags.InvokeMethod, null, document, null);
                }
                catch
                {
                }
                // Clearing the references and then running Collect and WaitForPendingFinalizers
                // lets the runtime release the COM objects behind them.
                document = null;
                documents = null;
                item = null;
                target = null;

                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();

                // 砂時計終了
                Cursor.Current = null;

            }
            // Reached only after an exception was caught, so any failure yields null, which an
            // empty document's "" is not.
            return null;

        }


        /// <summary>
        /// Saves the RTF already held by the node.
        /// </summary>
        public static void SaveWordDocument(DocumentTreeNode node)
        {
            SaveWordDocument(node, node.Rtf);
        }

        /// <summary>
        /// Rtfを一時ファイル経由で文書として保存します。
        /// </summary>
        /// <param name="node"></param>
        /// <param name="rtf"></param>
        public static void SaveWordDocument(DocumentTreeNode node, string rtf)
        {
            string temp;
            temp = "";

            // There is no catch in this method, so errors from writing the file or from automation
            // reach the caller after cleanup.
            try
            {
                // 砂時計表示に変わる
                Cursor.Current = Cursors.WaitCursor;


                // GetTempFileName creates an empty file and returns its path; the write below
                // overwrites it.
                temp = Path.GetTempFileName();

                // Encoding.Default is the system ANSI code page on .NET Framework.
                StreamWriter sw = new StreamWriter(temp, false, Encoding.Default);
                try
                {
                    sw.Write(rtf);
                }
                finally
                {
                    // Disposing flushes and closes the file before the word processor opens it.
                    if (sw != null)
                    {
                        sw.Dispose();
                    }
                }


                object oDoc = null;
                object documents = null;

                try
                {

                    EnsureComInstance();
                    object fileName = temp;

                    documents = ComInstance.GetType().InvokeMember(StringResources3.GetString(14547), System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.GetProperty, null, ComInstance, null);
                    oDoc = documents.GetType().InvokeMember(StringResources3.GetString(56771), System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.GetProperty, null, documents, new object[] { fileName });

                    System.Threading.Thread.Sleep(100);

                    // Saves the opened temp copy to node.FullFilepath using saveFormat.
                    oDoc.GetType().InvokeMember(StringResources3.GetString(56844), BindingFlags.Default | BindingFlags.InvokeMethod, null, oDoc, new object[] { node.FullFilepath, saveFormat });
                }
                finally
                {

                    try
                    {
                        // If the open failed, oDoc is null and the error here is swallowed.
                        oDoc.GetType().InvokeMember(StringResources3.GetString(11503), System.Reflection.BindingFlags.InvokeMethod, null, oDoc, null);
                    }
                    catch
                    {
                    }

                    try
                    {
                        // Deletion happens after the document is closed; if it fails, the temp
                        // file is left behind.
                        File.Delete(temp);
                    }
                    catch
                    {

                    }

                    oDoc = null;
                    documents = null;

                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                }
            }
            finally
            {
                // 砂時計終了
                Cursor.Current = null;

            }

        }

        /// <summary>
        /// Wordオブジェクト参照
        /// </summary>
        public static void EnsureComInstance()
        {
            // A live instance is probed by setting one property to false; a throw is treated as
            // the instance being unusable, and a new one is created.
            if (ComInstance != null)
            {
                try
                {
                    ComInstance.GetType().InvokeMember(StringResources3.GetString(56857), BindingFlags.Static | BindingFlags.Public |
                       BindingFlags.SetProperty | BindingFlags.IgnoreReturn, null, ComInstance, new object[] { false });
                }
                catch
                {
                    ComType = WordProcessor.GetTypeFromProgID(StringResources3.GetString(56872));
                    ComInstance = Activator.CreateInstance(ComType);
                }
            }
            else
            {
                // Creating the instance from the ProgID starts a new automation server.
                ComType = WordProcessor.GetTypeFromProgID(StringResources3.GetString(56872));
                ComInstance = Activator.CreateInstance(ComType);
            }
        }

        /// <summary>
        /// Holds the type resolved from the ProgID at the most recent creation.
        /// </summary>
        public static Type ComType;

        public static void ReleaseComInstance()
        {
            if (ComInstance != null)
            {
                try
                {
                    // Errors from this call are ignored, and the reference is cleared either way,
                    // so the next EnsureComInstance creates a fresh instance.
                    ComInstance.GetType().InvokeMember(StringResources3.GetString(56905), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.IgnoreReturn, null, ComInstance, null);
                }
                catch
                {
                }
                ComInstance = null;

                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
        }
    }
}
