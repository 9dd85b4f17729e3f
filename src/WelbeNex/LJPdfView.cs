/*
 * Hosts a Spire PdfViewer inside a COM-registered user control, so a host can show a PDF that
 * cannot be saved or printed from the viewer. The viewer fills the control, and Load passes a file
 * path straight to it. Registration and the IObjectSafety calls are forwarded to the shared
 * ObjectSafety helper, the same way the other controls do it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Spire.PdfViewer.Forms;
/// <summary>
/// 依赖Spire.Pdfviewer的设计
/// </summary>

namespace WelbeNex
{
    [ProgId("WelbeNex.LJPdfView"), ComVisible(true), Guid("43E1A4B3-3BD6-4E1C-929E-478D997642F9")]
    public class LJPdfView : UserControl, WelbeNex.PBInterface.IObjectSafety
    {
        private PdfViewer _pdfViewer;
        private System.ComponentModel.IContainer components = null;
        public LJPdfView()
        {
            InitializeComponent();
            // Dock Fill makes the viewer resize with the control, so the fixed Location has no
            // lasting effect.
            _pdfViewer = new PdfViewer() { CanSave = false, CanPrint = false, Location = new Point(0, 0), Dock = DockStyle.Fill };
            
            this.Controls.Add(_pdfViewer);
        }
        public void Load(string path)
        {
             // Nothing here catches exceptions, so any error from LoadFromFile, such as a bad
             // path, reaches the caller.
             _pdfViewer.LoadFromFile(path);

        }
        public void OpenDetailForm()
        {

        }

        #region ObjectSafety，设计为每个类都有一个尽量保证在注册表中不重复的guid

        /////<summary>添加或修改注册表方法(注册时运行此方法)</summary>
        [ComRegisterFunction]
        public static void RegisterClass(string key)
        {
            // Runs during COM registration; key is the registry key of this class.
            WelbeNex.PBInterface.ObjectSafety.RegisterClass(key);
        }
        /////<summary>添加或修改注册表方法(卸载时运行此方法)</summary>
        [ComUnregisterFunction]
        public static void UnregisterClass(string key)
        {
            WelbeNex.PBInterface.ObjectSafety.UnregisterClass(key);
        }

        /// <summary>
        /// Forwarded so that every control reports the same safety options.
        /// </summary>
        public int GetInterfaceSafetyOptions(ref Guid riid, ref int pdwSupportedOptions, ref int pdwEnabledOptions)
        {
            return WelbeNex.PBInterface.ObjectSafety.GetInterfaceSafetyOptions(ref riid,ref pdwSupportedOptions,ref pdwEnabledOptions);
        }
        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            return WelbeNex.PBInterface.ObjectSafety.SetInterfaceSafetyOptions(ref riid, dwOptionSetMask, dwEnabledOptions);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LJPdfView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LJPdfView";
            this.ResumeLayout(false);
        }
    }
}
