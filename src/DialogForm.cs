/*
 * Base form that ConfigForm and EntryGridForm derive from. It supplies the designer-built OK and
 * Cancel buttons and the standard disposal of designer components.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

public partial class DialogForm : Form
{
        #region |    Private Data Members    |
// ###########################################################################################

        public System.Windows.Forms.Button OkButton;
        /// <summary>
        /// Declared new, so it hides Form.CancelButton; code using a plain Form reference sees the
        /// inherited property, not this field.
        /// </summary>
        public new System.Windows.Forms.Button CancelButton;
        
        // UWAGA!!!! - Wymagane dla projektanta formularzy systemu Windows.
        private System.ComponentModel.IContainer components = null;

// ###########################################################################################
        #endregion

         // UWAGA!!!! - Procedura wymagana dla projektanta formularzy systemu Windows
 
        public DialogForm()
        {
            InitializeComponent();
        }

        #region |    Standardowe metody formularza    |
// ###########################################################################################
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null)){components.Dispose();} base.Dispose(disposing);
        }
// ###########################################################################################
        #endregion
}
