using System.Windows.Forms;
using DRAROTRO.HumanResources.ComunicaSegSocial.Properties;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Controls
{
    partial class TextBoxButton
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn
            // 
            this.btn.BackgroundImage = Resources.imgSearch;
            this.btn.BackgroundImageLayout = ImageLayout.Stretch;
            this.btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn.Location = new System.Drawing.Point(0, 0);
            this.btn.Name = "btn";
            this.btn.Size = new System.Drawing.Size(21, 21);
            this.btn.TabIndex = 0;
            this.btn.UseVisualStyleBackColor = true;
            // 
            // TextBoxButton
            // 
            this.Controls.Add(this.btn);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
