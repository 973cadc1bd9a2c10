using System.Drawing;
using System.Windows.Forms;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Pages
{
    partial class Installation
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbProduct;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblInstance;
        private System.Windows.Forms.ComboBox cmbInstance;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.CheckBox chkWinAuth;
        private System.Windows.Forms.Panel groupInstallation;
        private System.Windows.Forms.Panel groupUser;

        /// <summary> 
        /// Limpar os recursos que estão a ser usados.
        /// </summary>
        /// <param name="disposing">true se for necessário eliminar os recursos geridos; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            cmbProduct = new ComboBox();
            lblProduct = new Label();
            lblInstance = new Label();
            cmbInstance = new ComboBox();
            chkWinAuth = new CheckBox();
            label2 = new Label();
            txtUserName = new TextBox();
            lblLogin = new Label();
            lblPassword = new Label();
            txtPassword = new TextBox();
            groupInstallation = new Panel();
            groupUser = new Panel();
            groupInstallation.SuspendLayout();
            groupUser.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(30, 15);
            label1.Name = "label1";
            label1.Size = new Size(294, 13);
            label1.TabIndex = 0;
            label1.Text = "Selecione a linha do ERP DRAROTRO e a instância a utilizar.";
            // 
            // cmbProduct
            // 
            cmbProduct.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbProduct.FormattingEnabled = true;
            cmbProduct.Location = new Point(150, 45);
            cmbProduct.Name = "cmbProduct";
            cmbProduct.Size = new Size(252, 21);
            cmbProduct.TabIndex = 2;
            cmbProduct.SelectedIndexChanged += cmbProduct_SelectedIndexChanged;
            // 
            // lblProduct
            // 
            lblProduct.AutoSize = true;
            lblProduct.Location = new Point(47, 48);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(36, 13);
            lblProduct.TabIndex = 1;
            lblProduct.Text = "Linha:";
            // 
            // lblInstance
            // 
            lblInstance.AutoSize = true;
            lblInstance.Location = new Point(47, 75);
            lblInstance.Name = "lblInstance";
            lblInstance.Size = new Size(55, 13);
            lblInstance.TabIndex = 3;
            lblInstance.Text = "Instância:";
            // 
            // cmbInstance
            // 
            cmbInstance.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbInstance.FormattingEnabled = true;
            cmbInstance.Location = new Point(150, 72);
            cmbInstance.Name = "cmbInstance";
            cmbInstance.Size = new Size(152, 21);
            cmbInstance.TabIndex = 4;
            cmbInstance.SelectedIndexChanged += cmbInstance_SelectedIndexChanged;
            // 
            // chkWinAuth
            // 
            chkWinAuth.AutoSize = true;
            chkWinAuth.Location = new Point(150, 101);
            chkWinAuth.Name = "chkWinAuth";
            chkWinAuth.Size = new Size(160, 17);
            chkWinAuth.TabIndex = 10;
            chkWinAuth.Text = "Usar Autenticação Windows";
            chkWinAuth.UseVisualStyleBackColor = true;
            chkWinAuth.CheckedChanged += chkWinAuth_CheckedChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(30, 17);
            label2.Name = "label2";
            label2.Size = new Size(391, 13);
            label2.TabIndex = 5;
            label2.Text = "Indique o utilizador e palavra passe a usar na interação com o ERP DRAROTRO.";
            // 
            // txtUserName
            // 
            txtUserName.Location = new Point(150, 47);
            txtUserName.Name = "txtUserName";
            txtUserName.Size = new Size(152, 21);
            txtUserName.TabIndex = 7;
            // 
            // lblLogin
            // 
            lblLogin.AutoSize = true;
            lblLogin.Location = new Point(47, 50);
            lblLogin.Name = "lblLogin";
            lblLogin.Size = new Size(55, 13);
            lblLogin.TabIndex = 6;
            lblLogin.Text = "Utilizador:";
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Location = new Point(47, 78);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(78, 13);
            lblPassword.TabIndex = 8;
            lblPassword.Text = "Palavra passe:";
            // 
            // txtPassword
            // 
            txtPassword.Location = new Point(150, 75);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new Size(152, 21);
            txtPassword.TabIndex = 9;
            // 
            // groupInstallation
            // 
            groupInstallation.Controls.Add(label1);
            groupInstallation.Controls.Add(cmbInstance);
            groupInstallation.Controls.Add(lblInstance);
            groupInstallation.Controls.Add(lblProduct);
            groupInstallation.Controls.Add(cmbProduct);
            groupInstallation.Dock = DockStyle.Top;
            groupInstallation.Location = new Point(8, 8);
            groupInstallation.Name = "groupInstallation";
            groupInstallation.Size = new Size(854, 118);
            groupInstallation.TabIndex = 11;
            // 
            // groupUser
            // 
            groupUser.Controls.Add(label2);
            groupUser.Controls.Add(txtPassword);
            groupUser.Controls.Add(chkWinAuth);
            groupUser.Controls.Add(lblPassword);
            groupUser.Controls.Add(lblLogin);
            groupUser.Controls.Add(txtUserName);
            groupUser.Dock = DockStyle.Top;
            groupUser.Location = new Point(8, 126);
            groupUser.Name = "groupUser";
            groupUser.Size = new Size(854, 138);
            groupUser.TabIndex = 12;
            // 
            // Installation
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupUser);
            Controls.Add(groupInstallation);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "Installation";
            Padding = new Padding(8);
            Size = new Size(870, 570);
            groupInstallation.ResumeLayout(false);
            groupInstallation.PerformLayout();
            groupUser.ResumeLayout(false);
            groupUser.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
