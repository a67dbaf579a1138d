/*
 * Turns UltraTextEditor controls into directory or file pickers for the ControlPanel theme.
 * FormatControl first checks the theme and the control type, then applies the common white
 * appearance, font and height. It then adds a "..." button on the right and hooks the editor's
 * button-click event. The click handler opens a folder or file dialog and writes the chosen path
 * into the editor's text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FormatterInterfaces;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Components.BuiltInFormatters
{
    /// <summary>
    /// Because there are two attributes, FormatManager creates two separate instances of this
    /// class, one per format type. Each instance still handles both types through the switch.
    /// </summary>
    [FormatterPlugin("ControlPanel", "DirectoryPicker", typeof(UltraTextEditor))]
    [FormatterPlugin("ControlPanel", "FilePicker", typeof(UltraTextEditor))]
    public class TextFormatter : IControlFormatter
    {
        public TextFormatter()
        {
        }

        public void FormatControl(object ControlToFormat, string Theme, string FormatType)
        {
            // Any theme other than ControlPanel throws NotImplementedException before the control
            // is touched.
            if (Theme != "ControlPanel")
            {
                throw new System.NotImplementedException("Ovaj formater ne podrzava tu temu");
            }

            if (ControlToFormat is UltraTextEditor)
            {
                UltraTextEditor Editor = (UltraTextEditor)ControlToFormat;

                // The common styling runs before the switch, so an unknown FormatType throws only
                // after the editor has already been restyled.
                this.FormatTextEditor(Editor);

                switch (FormatType)
                {
                    case "DirectoryPicker":
                        this.FormatDirectoryPicker(Editor);
                        break;

                    case "FilePicker":
                        this.FormatFilePicker(Editor);
                        break;

                    default:
                        throw new System.NotImplementedException("Taj format nije podrzan za tu kontrolu.");
                }
            }
            else
            {
                throw new System.NotImplementedException("Pogresan tip kontrole");
            }
        }

        private void FormatDirectoryPicker(UltraTextEditor ControlToFormat)
        {
            EditorButton Button = new EditorButton();

            Button.Text = "...";

            // Nothing removes earlier buttons or handlers, so a repeat call on the same editor
            // adds a second button and a second subscription.
            ControlToFormat.ButtonsRight.Add(Button);

            // The handler ignores which button was clicked and treats the sender as the editor.
            ControlToFormat.EditorButtonClick += new EditorButtonEventHandler(this.DirectoryPicker_EditorButtonClick);
        }

        private void DirectoryPicker_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            UltraTextEditor EditorControl = (UltraTextEditor)sender;
            FolderBrowserDialog Dialog = new FolderBrowserDialog();

            // The dialog starts at the path already in the editor, and the text is left unchanged
            // on cancel.
            Dialog.SelectedPath = EditorControl.Text;

            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                EditorControl.Text = Dialog.SelectedPath;
            }
        }

        private void FormatFilePicker(UltraTextEditor ControlToFormat)
        {
            EditorButton Button = new EditorButton();

            Button.Text = "...";

            ControlToFormat.ButtonsRight.Add(Button);

            ControlToFormat.EditorButtonClick += new EditorButtonEventHandler(this.FilePicker_EditorButtonClick);
        }

        private void FilePicker_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            UltraTextEditor EditorControl = (UltraTextEditor)sender;
            // Unlike the folder picker, this dialog does not start from the current text. On
            // cancel the editor keeps its text.
            OpenFileDialog Dialog = new OpenFileDialog();

            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                EditorControl.Text = Dialog.FileName;
            }
        }

        private void FormatTextEditor(UltraTextEditor EditorToFormat)
        {
            EditorToFormat.Appearance = Utils.WhiteAppearance;

            EditorToFormat.Font = Utils.Myriad10Font;

            // Sets a fixed height of 24, applied to both picker kinds.
            EditorToFormat.Height = 24;
        }
    }
}
