using System.Drawing;
using System.Windows.Forms;

namespace DRAROTRO.HumanResources.ComunicaSegSocial
{
    partial class Wizard
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picSide;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.Panel panelPage;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;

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

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            picSide = new PictureBox();
            lblTop = new Label();
            panelPage = new Panel();
            panelButtons = new Panel();
            btnBack = new Button();
            btnNext = new Button();
            ((System.ComponentModel.ISupportInitialize)picSide).BeginInit();
            panelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // picSide
            // 
            picSide.Dock = DockStyle.Left;
            picSide.Location = new Point(0, 0);
            picSide.Name = "picSide";
            picSide.Size = new Size(150, 620);
            picSide.SizeMode = PictureBoxSizeMode.CenterImage;
            picSide.TabIndex = 0;
            picSide.TabStop = false;
            // 
            // lblTop
            // 
            lblTop.Dock = DockStyle.Top;
            lblTop.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTop.Location = new Point(150, 0);
            lblTop.Name = "lblTop";
            lblTop.Padding = new Padding(8, 0, 0, 0);
            lblTop.Size = new Size(870, 30);
            lblTop.TabIndex = 1;
            lblTop.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelPage
            // 
            panelPage.Dock = DockStyle.Fill;
            panelPage.Location = new Point(150, 30);
            panelPage.Name = "panelPage";
            panelPage.Size = new Size(870, 545);
            panelPage.TabIndex = 2;
            // 
            // btnBack
            // 
            btnBack.Location = new Point(680, 10);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(85, 25);
            btnBack.TabIndex = 0;
            btnBack.Text = "< Anterior";
            btnBack.UseVisualStyleBackColor = true;
            btnBack.Click += btnBack_Click;
            // 
            // btnNext
            // 
            btnNext.Location = new Point(775, 10);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(85, 25);
            btnNext.TabIndex = 1;
            btnNext.Text = "Seguinte >";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(btnBack);
            panelButtons.Controls.Add(btnNext);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new Point(150, 575);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(870, 45);
            panelButtons.TabIndex = 3;
            // 
            // Wizard
            // 
            AcceptButton = btnNext;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1020, 620);
            Controls.Add(panelPage);
            Controls.Add(lblTop);
            Controls.Add(panelButtons);
            Controls.Add(picSide);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "Wizard";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Comunicação de Admissões à Segurança Social";
            ((System.ComponentModel.ISupportInitialize)picSide).EndInit();
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
