/*
 * Hosts a label document editor inside a user control: menu items and tool buttons are bound to
 * private command methods by name, and those methods create, load, save, print and edit one
 * Document at a time. Opening goes through DoOpenDocument, which builds a DocumentArea in the
 * content panel, turns on the document commands and zoom controls, and sets the parent's caption;
 * DoCloseDocument takes those steps back. Each path that replaces the document first calls
 * CloseDocument, which may ask to save and can cancel the replacement. The current document is
 * also published to the shared Helper, and each edit here calls RecordChange on
 * Helper.mainDrawArea before repainting. Selection changes on the document switch the item
 * commands and the alignment strip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using EvneRia.Core;
using EvneRia.IO;
using EvneRia.Printing;
using EvneRia.Interop;

using EvneRia;

namespace EvneRia.Controls
{
    [ComVisible(true)]
    public partial class DocumentSpace : UserControl
    {
        
	  #region Properties

        /// <summary>
        /// Null while no document is open; DoCloseDocument clears it and each opening path sets it
        /// again.
        /// </summary>
        private Document currentDocument;
        private DocumentPrintEngine printEngine;
        /// <summary>
        /// Editor control placed in the content panel; null whenever no document is open, which is
        /// what DoCloseDocument checks before tearing anything down.
        /// </summary>
        private DocumentArea editor;

        /// <summary>
        /// Maps command names to Command objects that pair a private method with its menu item and
        /// tool button; stays null in design mode because RegisterCommands returns early there.
        /// </summary>
        private Dictionary<string, Command> Commands;

        #region Windows Control Library code

        /// <summary>
        /// The COM registration attributes make these static methods run when the assembly is
        /// registered or unregistered for COM, receiving the control's type.
        /// </summary>
        [ComRegisterFunction()]
        public static void Register(Type t)
        {
            ComRegistration.RegisterControl(t);
        }

        [ComUnregisterFunction()]
        public static void UnRegister(Type t)
        {
            ComRegistration.UnRegisterControl(t);
        }
        #endregion


        /// <summary>
        /// Path the document was loaded from or last saved to; null for a new, unsaved document,
        /// which makes SaveDocument fall through to SaveDocumentAs. A host may set it before Load
        /// so that DocumentSpace_Load opens that file.
        /// </summary>
        public String documentFileName;

        #endregion
        #region Constructors

        public DocumentSpace()
        {
            InitializeComponent();
            // Mono lays a strip out horizontally when its Dock is set after it joined a side
            // panel, as InitializeComponent does; the side strips stand upright as on .NET.
            tTools.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            tsAlignment.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            // Mono sizes the top panel to one row; it gets room for the menu and the tool bar.
            toolStripContainer1.TopToolStripPanel.AutoSize = false;
            // With the designer heights of 24 for the menu and 31 for the tool bar, the panel is
            // fixed at 55 pixels.
            toolStripContainer1.TopToolStripPanel.Height = mainMenu.Height + toolStrip1.Height;
            // One print engine serves every document; Print only swaps its Document before showing
            // it.
            printEngine = new DocumentPrintEngine();
            RegisterCommands();
            //update currentDocument in helper
            tTools.ToolChanged += new EventHandler(tTools_ToolChanged);

            // currentDocument is still null at this point, so Helper starts with no document until
            // one is created or loaded.
            Helper.Document = currentDocument;

           
        }
        /// <summary>
        /// Forwards the tool chosen in the tool box to the editor; editor is null while no document
        /// is open, and tTools stays disabled in that state.
        /// </summary>
        private void tTools_ToolChanged(object sender, EventArgs e)
        {
            editor.ActiveTool = tTools.SelectedTool;
        }

        #endregion
        #region Command Registering and Associating

        private void RegisterCommands()
        {
            // WorkAround for a bug in MS Visual Studio
            // File->New OpenProject ...
            // The problem is, the control instance belongs to VS, but this is not 
            // really used at Runtime in the Container
            // Doing so, this shit causes an exception in Constructor, were we access
            // the mainMenu, which is not instatiated in VS DesignTime Environment
            if (DesignMode)
                return;
            Commands = new Dictionary<string, Command>();
            Type controlActions = GetType();
            // The fourth argument is true only for New and Open, the two commands available before
            // any document exists; the rest are switched on by DoOpenDocument or by selection and
            // clipboard changes.
            Commands.Add("NewDocument", new Command("NewDocument", this, GetMethod("NewDocument"), true, mNewDocument, tNew));
            Commands.Add("OpenDocument", new Command("OpenDocument", this, GetMethod("OpenDocument"), true, mOpen, tOpen));
            Commands.Add("CloseDocument", new Command("CloseDocument", this, GetMethod("CloseDocument"), false, mClose, tClose));
            Commands.Add("SaveDocument", new Command("SaveDocument", this, GetMethod("SaveDocument"), false, mSave, tSave));
            Commands.Add("SaveDocumentAs", new Command("SaveDocumentAs", this, GetMethod("SaveDocumentAs"), false, mSaveAs, tSaveAs));
            Commands.Add("Print", new Command("Print", this, GetMethod("Print"), false, mPrint, tPrint));
            Commands.Add("Properties", new Command("Properties", this, GetMethod("ShowDocumentProperties"), false, mProperties, tProperties));
            Commands.Add("Undo", new Command("Undo", this, GetMethod("UndoAction"), false, mUndo, tUndo));
            Commands.Add("Redo", new Command("Redo", this, GetMethod("RedoAction"), false, mRedo, tRedo));
            Commands.Add("Copy", new Command("Copy", this, GetMethod("CopySelection"), false, mCopy, tCopy));
            Commands.Add("Cut", new Command("Cut", this, GetMethod("CutSelection"), false, mCut, tCut));
            Commands.Add("Paste", new Command("Paste", this, GetMethod("PasteSelection"), false, mPaste, tPaste));
            Commands.Add("Delete", new Command("Delete", this, GetMethod("DeleteSelection"), false, mDelete, tDelete));
            Commands.Add("BringToFront", new Command("BringToFront", this, GetMethod("BringSelectionToFront"), false, mBringToFront, tBringToFront));
            Commands.Add("SendToBack", new Command("SendToBack", this, GetMethod("SendSelectionToBack"), false, mSendToBack, tSendToBack));
        }

        private MethodInfo GetMethod(string name)
        {
            // Only non-public instance methods are found, and a name with no match yields null, so
            // each command target must stay non-public and keep the exact name used in
            // RegisterCommands.
            return GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }
        #endregion
        #region Commands

        private void NewDocument()
        {
            // Returns here when the user cancels the save prompt or the save dialog, leaving the
            // current document open.
            if (!CloseDocument())
                return;
            currentDocument = new Document();
            FrmDocumentPropertiesEditor frm = new FrmDocumentPropertiesEditor();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Document = currentDocument;
            if (frm.ShowDialog() != DialogResult.OK)
                return;


            // The editor is built only after the properties dialog is accepted, so it starts with
            // the page settings chosen there.
            DoOpenDocument();
            Helper.Document = currentDocument;

            // Page margins are shown for multipage documents and hidden otherwise;
            // ShowDocumentProperties applies the same rule after an edit.
            if (currentDocument.Multipage)
                Helper.mainDrawArea.cmsShowPageMargin.Checked = true;
            else
                Helper.mainDrawArea.cmsShowPageMargin.Checked = false;
        }

        /// <summary>
        /// Public counterpart of NewDocument with the same steps, reachable from outside the
        /// control, whereas the command targets bound through GetMethod are private.
        /// </summary>
        public void NewStartupDocument()
        {
            if (!CloseDocument())
                return;
            currentDocument = new Document();
            FrmDocumentPropertiesEditor frm = new FrmDocumentPropertiesEditor();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Document = currentDocument;
            if (frm.ShowDialog() != DialogResult.OK)
                return;


            DoOpenDocument();
            Helper.Document = currentDocument;

            if (currentDocument.Multipage)
                Helper.mainDrawArea.cmsShowPageMargin.Checked = true;
            else
                Helper.mainDrawArea.cmsShowPageMargin.Checked = false;
        }
        /// <summary>
        /// With no selection, item commands and alignment are disabled. With any selection, item
        /// commands are enabled; alignment is enabled with more than one and keeps its state with
        /// exactly one.
        /// </summary>
        void currentDocument_SelectedObjectChanged(object sender, EventArgs e)
        {
            if (currentDocument.Items.SelectionCount == 0)
            {
                Commands["Delete"].Disable();
                Commands["Copy"].Disable();
                Commands["Cut"].Disable();
                Commands["BringToFront"].Disable();
                Commands["SendToBack"].Disable();
                tsAlignment.Enabled = false;
            }
            else
            {
                if (currentDocument.Items.SelectionCount > 1)
                    tsAlignment.Enabled = true;
                // Paste is left alone here; its state follows the clipboard actions in
                // CopySelection, CutSelection and PasteSelection.
                Commands["Delete"].Enable();
                Commands["Copy"].Enable();
                Commands["Cut"].Enable();
                Commands["BringToFront"].Enable();
                Commands["SendToBack"].Enable();
            }
        }

        private void DoOpenDocument()
        {
            // Each open subscribes on the new Document object, so the handler tracks only the
            // document being edited.
            currentDocument.SelectedObjectChanged += new EventHandler(currentDocument_SelectedObjectChanged);
            editor = new DocumentArea();
            editor.ActiveTool = tTools.SelectedTool;
            editor.Document = currentDocument;
           
            // The fixed size and location are superseded by Dock Fill below, which stretches the
            // editor over the whole content panel.
            editor.Size = new System.Drawing.Size(100, 100);
            editor.Location = new System.Drawing.Point(0, 0);
           
            editor.Dock = DockStyle.Fill;

            toolStripContainer1.ContentPanel.Controls.Add(editor);

            tTools.Enabled = true;
            tsAlignment.Enabled = true;
            Commands["SaveDocument"].Enable();
            Commands["SaveDocumentAs"].Enable();
            Commands["CloseDocument"].Enable();
            Commands["Print"].Enable();
            Commands["Properties"].Enable();
            Commands["Undo"].Disable();
            Commands["Redo"].Disable();
            // The undo manager is initialised again for each opened document, and Undo and Redo
            // start disabled just above.
            UndoRedoSimpleCalcs.UndoRedoManager.GetInstance().Init();

            tZoom.Enabled = true;
            tZoomIn.Enabled = true;
            tZoomOut.Enabled = true;
            // Alignment is switched off again at the end, so a newly opened document starts with
            // the strip disabled until the selection handler enables it for more than one selected
            // item.
            tsAlignment.Enabled = false;
            // Requires the control to have a parent, whose caption is set to show the document
            // name.
            this.Parent.Text = "Code Quarofen Label Designer : " + currentDocument.Name;
        }

        private void OpenDocument()
        {
            if (!CloseDocument())
                return;

            using (OpenFileDialog openFile = new OpenFileDialog())
            {
                openFile.Filter = "Files Code Quarofen Label (*.cfl)|*.cfl";
                // Both the open and save dialogs start in the Documents folder under the
                // application's startup directory.
                openFile.InitialDirectory = Application.StartupPath + "\\Documents";
                if (openFile.ShowDialog() == DialogResult.OK)
                {
                    // The loaded document is published to Helper before DoOpenDocument builds the
                    // editor for it.
                    currentDocument = DocumentManager.Load(openFile.FileName);
                    // update document from Helper
                    Helper.Document = currentDocument;

                    documentFileName = openFile.FileName;
                    DoOpenDocument();
                }
            }
        }

        /// <summary>
        /// Returns true when the way is clear for another document: nothing open, no unsaved
        /// changes, a successful save after Yes, or No. Returns false on Cancel or when the save
        /// dialog is cancelled, and the document then stays open.
        /// </summary>
        private bool CloseDocument()
        {
            bool shouldCloseDocument = false;
            if (currentDocument != null)
            {
                if (currentDocument.IsDirty)
                {
                    DialogResult answer = MessageBox.Show("Do you want to save changes before opening a new document", "New", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (answer == DialogResult.Yes)
                    {
                        if (!SaveDocument())
                            return false;
                        DoCloseDocument();
                        shouldCloseDocument = true;
                    }
                    else if (answer == DialogResult.No)
                    {
                        DoCloseDocument();
                        shouldCloseDocument = true;
                    }
                    else
                        return false;
                }
                else
                {
                    DoCloseDocument();
                    shouldCloseDocument = true;
                }
            }
            else
            {
                // With no document, DoCloseDocument returns at once because editor is null, so
                // this branch just reports success.
                DoCloseDocument();
                shouldCloseDocument = true;
            }
            return shouldCloseDocument;
        }

        private void DoCloseDocument()
        {
            if (editor == null)
                return;
            // The editor is disposed and removed before the fields are cleared, so nothing after
            // this point reaches the old document through editor.
            editor.Dispose();
            toolStripContainer1.ContentPanel.Controls.Remove(editor);
            editor = null;
            documentFileName = null;
            currentDocument = null;

            // Restores the caption without a document name.
            this.Parent.Text = "Code Quarofen Label Designer";
            tTools.Enabled = false;
            tsAlignment.Enabled = false;
            // Every command except New and Open is disabled, matching the state right after
            // RegisterCommands.
            Commands["SaveDocument"].Disable();
            Commands["SaveDocumentAs"].Disable();
            Commands["CloseDocument"].Disable();
            Commands["Print"].Disable();
            Commands["Properties"].Disable();
            Commands["Undo"].Disable();
            Commands["Redo"].Disable();
            Commands["Copy"].Disable();
            Commands["Cut"].Disable();
            Commands["Paste"].Disable();
            Commands["Delete"].Disable();
            Commands["BringToFront"].Disable();
            Commands["SendToBack"].Disable();

            tZoom.Enabled = false;
            tZoomIn.Enabled = false;
            tZoomOut.Enabled = false;
        }

        /// <summary>
        /// Returns false only when the save dialog is cancelled, which CloseDocument treats as
        /// cancelling the close.
        /// </summary>
        private bool SaveDocument()
        {
            if (documentFileName == null)
            {
                return SaveDocumentAs();
            }
            else
            {
                DocumentManager.Save(currentDocument, documentFileName);
                return true;
            }
        }

        bool SaveDocumentAs()
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Files Code Quarofen Label (*.cfl)|*.cfl";
                saveFileDialog.InitialDirectory = Application.StartupPath + "\\Documents";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    DocumentManager.Save(currentDocument, saveFileDialog.FileName);
                    // The chosen path becomes the document's file, so later saves write there
                    // without asking again.
                    documentFileName = saveFileDialog.FileName;
                    return true;
                }
                return false;
            }
        }

        private void Print()
        {
            currentDocument.Items.UnselectAll();
            printEngine.Document = currentDocument;
            printEngine.ShowDialog();
        }

        void ShowDocumentProperties()
        {
            FrmDocumentPropertiesEditor frm = new FrmDocumentPropertiesEditor();
            frm.Document = currentDocument;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The dialog's Document is taken back as the current one before the margin setting
                // is applied.
                currentDocument = frm.Document;
                if (currentDocument.Multipage)
                    Helper.mainDrawArea.cmsShowPageMargin.Checked = true;
                else
                    Helper.mainDrawArea.cmsShowPageMargin.Checked = false;
                // Repaints the main draw area and then re-centres the drawing inside the editor.
                Helper.mainDrawArea.Invalidate();

                editor.CenterDrawingArea();
            }
        }
        /// <summary>
        /// Relies on the editor's first child control having a DrawArea as its own first child;
        /// with any other child layout the cast throws.
        /// </summary>
        private void UndoAction()
        {
          
             // undo state of current object            
               ((DrawArea)  editor.Controls[0].Controls[0]).UndoState();
               
        }

        private void RedoAction()
        {
               
            ((DrawArea)editor.Controls[0].Controls[0]).RedoState();
               
        }

        private void CopySelection()
        {
            currentDocument.CopySelection();
            // PasteSelection disables Paste again, so each copy or cut allows one paste: copy,
            // paste, and the command stays off until the next copy or cut.
            Commands["Paste"].Enable();
        }

        private void CutSelection()
        {
            currentDocument.CutSelection();
            Commands["Paste"].Enable();
        }

        void PasteSelection()
        {
            currentDocument.Paste();
            // Records the edit on the shared main draw area, as every editing handler here does
            // before repainting.
            Helper.mainDrawArea.RecordChange();
            Commands["Paste"].Disable();
            editor.Refresh();
        }

        void DeleteSelection()
        {
            currentDocument.DeleteSelection();
            Helper.mainDrawArea.RecordChange();
            editor.Refresh();
        }

        void BringSelectionToFront()
        {
            currentDocument.MoveSelectionToFront();
            Helper.mainDrawArea.RecordChange();
            Refresh();
        }

        void SendSelectionToBack()
        {
            currentDocument.MoveSelectionToBack();
            Helper.mainDrawArea.RecordChange();
            Refresh();
        }
        #endregion

        private void mAbout_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from creating or showing the dialog is reported in a message box
                // instead of propagating.
                AboutBox aboutBox = new AboutBox();
                aboutBox.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void DocumentSpace_Load(object sender, EventArgs e)
        {

           
            try
            {


                // Runs only when a host assigned documentFileName before the control loaded;
                // errors from loading or opening are shown in a message box.
                if (!String.IsNullOrEmpty(documentFileName))
                {
                    currentDocument = DocumentManager.Load(documentFileName);
                    DoOpenDocument();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }



        private void toolStripContainer1_TopToolStripPanel_Click(object sender, EventArgs e)
        {

        }

        private void tTools_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void tZoomIn_Click(object sender, EventArgs e)
        {
            try
            {
                // Doubles the zoom: from 1.0 a click gives 2.0, and the "0%" format writes it back
                // as "200%" because the percent specifier multiplies by 100.
                editor.Zoom *= 2;
                tZoom.Text = editor.Zoom.ToString("0%");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void tZoomOut_Click(object sender, EventArgs e)
        {
            try
            {
                // Halves the zoom: 0.5 becomes 0.25, shown in the box as "25%".
                editor.Zoom /= 2;
                tZoom.Text = editor.Zoom.ToString("0%");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void tZoom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter applies typed text; choosing from the list goes through
                // tZoom_SelectedIndexChanged instead.
                if (e.KeyData == Keys.Return)
                {
                    // "75%" loses its sign, converts to 75, divides to 0.75, and goes through a
                    // string to a float; both conversions use the current culture, and text that
                    // does not parse ends in the message box.
                    editor.Zoom = float.Parse((Convert.ToDouble(tZoom.Text.Replace("%", "")) / 100).ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void tZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same conversion as the Enter key path: picking "200%" sets a zoom of 2.0.
                editor.Zoom = float.Parse((Convert.ToDouble(tZoom.Text.Replace("%", "")) / 100).ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void mExit_Click(object sender, EventArgs e)
        {
            // The program stays open when the user keeps the document.
            if (CloseDocument())
                Application.Exit();
            
        }

        private void mPrint_Click(object sender, EventArgs e)
        {

        }

        private void tsBtnLeft_Click(object sender, EventArgs e)
        {
            // Each alignment handler follows the same order: change the document, record the
            // change on the main draw area, then repaint the editor.
            currentDocument.AlignSelectionLeft();
            Helper.mainDrawArea.RecordChange();
            editor.Refresh();
        }

        private void tsBtnRight_Click(object sender, EventArgs e)
        {
            currentDocument.AlignSelectionRight();
            Helper.mainDrawArea.RecordChange();
            editor.Refresh();
        }

        private void tsBtnTop_Click(object sender, EventArgs e)
        {
            currentDocument.AlignSelectionTop();
            Helper.mainDrawArea.RecordChange();
            editor.Refresh();
        }

        private void tsBtnBottom_Click(object sender, EventArgs e)
        {
            currentDocument.AlignSelectionBottom();
            Helper.mainDrawArea.RecordChange();
            editor.Refresh();
        }

        private void tsBtnCenter_Click(object sender, EventArgs e)
        {
            // The button labelled Vertical Center calls AlignSelectionVCenter, while
            // tsBtnVerticalCenter, labelled Horizontal Center, calls AlignSelectionHCenter below.
            currentDocument.AlignSelectionVCenter();
            Helper.mainDrawArea.RecordChange();
            editor.Refresh();
        }

        private void tsBtnVerticalCenter_Click(object sender, EventArgs e)
        {
            currentDocument.AlignSelectionHCenter();
            Helper.mainDrawArea.RecordChange();
            editor.Refresh();
        }

        private void mDesignerHelp_Click(object sender, EventArgs e)
        {
            // The help dialog is shown modally and disposed once it closes.
            BarcodeGen.HelpBox frm = new BarcodeGen.HelpBox();
            frm.ShowDialog();
            frm.Dispose();
        }
      

        }
}
