/*
 * Each test builds the object it needs and calls one method directly. The culture test changes the
 * thread's UI culture and restores it in finally, so later tests keep their own culture.
 */
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using NUnit.Framework;
using Evritra.Library;
using Evritra.SetupPage;

namespace Evritra.Tests
{
    /// <summary>
    /// The rules the jobs rest on: the language file, the action keys and the driver's records.
    /// </summary>
    [TestFixture]
    public class RuleTests
    {
        [Test]
        public void LanguageFileFollowsTheUICulture()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            // Both Chinese names, specific and legacy neutral, and the two Portuguese cultures get
            // their own suffix. en-US gets the base name with none.
            string[,] cases = { { "zh-CN", "_Simplify" }, { "zh-CHS", "_Simplify" }, { "zh-TW", "_Taiwan" },
                                { "pt-BR", "_Port-Brazil" }, { "pt-PT", "_Port-Portugal" }, { "en-US", "" } };
            try
            {
                for (int i = 0; i < cases.GetLength(0); i++)
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(cases[i, 0]);
                    Assert.AreEqual("Evritra.Language.Lang" + cases[i, 1], new Common().mf_ParserLangFile(), cases[i, 0]);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }

        [Test]
        public void FileNameOnlyDropsTheFolders()
        {
            Assert.AreEqual("DnD01.avi", new Common().mf_GetFileNameOnly(@"C:\Evritra\Video\DnD01.avi"));
            // A bare name comes back unchanged.
            Assert.AreEqual("DnD01.avi", new Common().mf_GetFileNameOnly("DnD01.avi"));
        }

        [Test]
        public void FuncIndexKeepsTheWindowActionsAndShiftsTheRest()
        {
            Swipe4F page = new Swipe4F();
            // 768 and 769 pass through unchanged, while 0 comes back as 1.
            Assert.AreEqual(768u, page.mf_CheckFuncIndex(768u));
            Assert.AreEqual(769u, page.mf_CheckFuncIndex(769u));
            Assert.AreEqual(1u, page.mf_CheckFuncIndex(0u));
            page.Dispose();
        }

        [Test]
        public void DriverRecordsMarshalToTheStatedSizes()
        {
            // DevIoCtrl gives the driver Marshal.SizeOf of these records as buffer lengths, so any
            // field change that moves a size or the ToUserIndex offset fails here.
            Assert.AreEqual(2, Marshal.SizeOf(typeof(Kernel_Struct.Struct._KTP_COMMAND)));
            Assert.AreEqual(48, Marshal.SizeOf(typeof(Kernel_Struct.Struct._USERMODE_DATA_CONTENT)));
            Assert.AreEqual(400, Marshal.SizeOf(typeof(Kernel_Struct.Struct._PACKET_DATA)));
            Assert.AreEqual(1560, (int)Marshal.OffsetOf(typeof(Kernel_Struct.Struct._PacketData), "ToUserIndex"));
        }
    }
}
