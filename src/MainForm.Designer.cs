namespace eCDFCompta
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    public partial class MainForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
          this.gbDossierSelectionne = new System.Windows.Forms.GroupBox();
          this.txtNombreEmployesDeclarant = new System.Windows.Forms.TextBox();
          this.lblNombreEmployesDeclarant = new System.Windows.Forms.Label();
          this.lblMatriculeDeclarant = new System.Windows.Forms.Label();
          this.lblNumeroRCSDeclarant = new System.Windows.Forms.Label();
          this.txtMatriculeDeclarant = new System.Windows.Forms.TextBox();
          this.txtNumeroRCSDeclarant = new System.Windows.Forms.TextBox();
          this.txtAdresse2Declarant = new System.Windows.Forms.TextBox();
          this.txtAdresse1Declarant = new System.Windows.Forms.TextBox();
          this.lblAdresseDeclarant = new System.Windows.Forms.Label();
          this.txtCodeDeviseDeclarant = new System.Windows.Forms.TextBox();
          this.lblCodeDeviseDeclarant = new System.Windows.Forms.Label();
          this.lblNumeroTVADeclarant = new System.Windows.Forms.Label();
          this.txtNumeroTVADeclarant = new System.Windows.Forms.TextBox();
          this.txtNomSocieteDeclarant = new System.Windows.Forms.TextBox();
          this.lblNomSocieteDeclarant = new System.Windows.Forms.Label();
          this.gbChoixTypeDocument = new System.Windows.Forms.GroupBox();
          this.cmbCategorieDocument = new System.Windows.Forms.ComboBox();
          this.lblCategorieDocument = new System.Windows.Forms.Label();
          this.cbPlanComptable = new System.Windows.Forms.CheckBox();
          this.cbProfitPerte = new System.Windows.Forms.CheckBox();
          this.cbBilan = new System.Windows.Forms.CheckBox();
          this.cmbTypeDocument = new System.Windows.Forms.ComboBox();
          this.lblTypeDocument = new System.Windows.Forms.Label();
          this.gbDefinitionPeriode = new System.Windows.Forms.GroupBox();
          this.cmbDateFinal = new System.Windows.Forms.ComboBox();
          this.cmbDateDebut = new System.Windows.Forms.ComboBox();
          this.lblDateFinal = new System.Windows.Forms.Label();
          this.lblDateDebut = new System.Windows.Forms.Label();
          this.lblExercice = new System.Windows.Forms.Label();
          this.cmbExercice = new System.Windows.Forms.ComboBox();
          this.lblResultat = new System.Windows.Forms.Label();
          this.lblTempsMis = new System.Windows.Forms.Label();
          this.pbCDFExport = new System.Windows.Forms.ProgressBar();
          this.btnValider = new System.Windows.Forms.Button();
          this.imglMainForm = new System.Windows.Forms.ImageList(this.components);
          this.btnAnnuler = new System.Windows.Forms.Button();
          this.gbCommentaire = new System.Windows.Forms.GroupBox();
          this.rtxtCommentaire = new System.Windows.Forms.RichTextBox();
          this.btnErreurs = new System.Windows.Forms.Button();
          this.btnHistorique = new System.Windows.Forms.Button();
          this.tcEntete = new System.Windows.Forms.TabControl();
          this.tpAgent = new System.Windows.Forms.TabPage();
          this.cbAjoutReference = new System.Windows.Forms.CheckBox();
          this.cmbLangueDocument = new System.Windows.Forms.ComboBox();
          this.txtMatriculeAgent = new System.Windows.Forms.TextBox();
          this.lblLangueDocument = new System.Windows.Forms.Label();
          this.lblMatriculeAgent = new System.Windows.Forms.Label();
          this.lblNumeroTVAAgent = new System.Windows.Forms.Label();
          this.txtNumeroTVAAgent = new System.Windows.Forms.TextBox();
          this.txtNumeroRCSAgent = new System.Windows.Forms.TextBox();
          this.lblNumeroRCSAgent = new System.Windows.Forms.Label();
          this.tpeCDF = new System.Windows.Forms.TabPage();
          this.lbInfoeCDF = new System.Windows.Forms.ListBox();
          this.gbDossierSelectionne.SuspendLayout();
          this.gbChoixTypeDocument.SuspendLayout();
          this.gbDefinitionPeriode.SuspendLayout();
          this.gbCommentaire.SuspendLayout();
          this.tcEntete.SuspendLayout();
          this.tpAgent.SuspendLayout();
          this.tpeCDF.SuspendLayout();
          this.SuspendLayout();
          // 
          // gbDossierSelectionne
          // 
          this.gbDossierSelectionne.Controls.Add(this.txtNombreEmployesDeclarant);
          this.gbDossierSelectionne.Controls.Add(this.lblNombreEmployesDeclarant);
          this.gbDossierSelectionne.Controls.Add(this.lblMatriculeDeclarant);
          this.gbDossierSelectionne.Controls.Add(this.lblNumeroRCSDeclarant);
          this.gbDossierSelectionne.Controls.Add(this.txtMatriculeDeclarant);
          this.gbDossierSelectionne.Controls.Add(this.txtNumeroRCSDeclarant);
          this.gbDossierSelectionne.Controls.Add(this.txtAdresse2Declarant);
          this.gbDossierSelectionne.Controls.Add(this.txtAdresse1Declarant);
          this.gbDossierSelectionne.Controls.Add(this.lblAdresseDeclarant);
          this.gbDossierSelectionne.Controls.Add(this.txtCodeDeviseDeclarant);
          this.gbDossierSelectionne.Controls.Add(this.lblCodeDeviseDeclarant);
          this.gbDossierSelectionne.Controls.Add(this.lblNumeroTVADeclarant);
          this.gbDossierSelectionne.Controls.Add(this.txtNumeroTVADeclarant);
          this.gbDossierSelectionne.Controls.Add(this.txtNomSocieteDeclarant);
          this.gbDossierSelectionne.Controls.Add(this.lblNomSocieteDeclarant);
          resources.ApplyResources(this.gbDossierSelectionne, "gbDossierSelectionne");
          this.gbDossierSelectionne.Name = "gbDossierSelectionne";
          this.gbDossierSelectionne.TabStop = false;
          // 
          // txtNombreEmployesDeclarant
          // 
          this.txtNombreEmployesDeclarant.BackColor = System.Drawing.Color.Khaki;
          this.txtNombreEmployesDeclarant.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          resources.ApplyResources(this.txtNombreEmployesDeclarant, "txtNombreEmployesDeclarant");
          this.txtNombreEmployesDeclarant.Name = "txtNombreEmployesDeclarant";
          this.txtNombreEmployesDeclarant.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNombreEmployesDeclarant_KeyPress);
          // 
          // lblNombreEmployesDeclarant
          // 
          resources.ApplyResources(this.lblNombreEmployesDeclarant, "lblNombreEmployesDeclarant");
          this.lblNombreEmployesDeclarant.Name = "lblNombreEmployesDeclarant";
          // 
          // lblMatriculeDeclarant
          // 
          resources.ApplyResources(this.lblMatriculeDeclarant, "lblMatriculeDeclarant");
          this.lblMatriculeDeclarant.Name = "lblMatriculeDeclarant";
          // 
          // lblNumeroRCSDeclarant
          // 
          resources.ApplyResources(this.lblNumeroRCSDeclarant, "lblNumeroRCSDeclarant");
          this.lblNumeroRCSDeclarant.Name = "lblNumeroRCSDeclarant";
          // 
          // txtMatriculeDeclarant
          // 
          this.txtMatriculeDeclarant.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          resources.ApplyResources(this.txtMatriculeDeclarant, "txtMatriculeDeclarant");
          this.txtMatriculeDeclarant.Name = "txtMatriculeDeclarant";
          this.txtMatriculeDeclarant.ReadOnly = true;
          // 
          // txtNumeroRCSDeclarant
          // 
          this.txtNumeroRCSDeclarant.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          resources.ApplyResources(this.txtNumeroRCSDeclarant, "txtNumeroRCSDeclarant");
          this.txtNumeroRCSDeclarant.Name = "txtNumeroRCSDeclarant";
          this.txtNumeroRCSDeclarant.ReadOnly = true;
          // 
          // txtAdresse2Declarant
          // 
          this.txtAdresse2Declarant.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          resources.ApplyResources(this.txtAdresse2Declarant, "txtAdresse2Declarant");
          this.txtAdresse2Declarant.Name = "txtAdresse2Declarant";
          this.txtAdresse2Declarant.ReadOnly = true;
          // 
          // txtAdresse1Declarant
          // 
          this.txtAdresse1Declarant.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          resources.ApplyResources(this.txtAdresse1Declarant, "txtAdresse1Declarant");
          this.txtAdresse1Declarant.Name = "txtAdresse1Declarant";
          this.txtAdresse1Declarant.ReadOnly = true;
          // 
          // lblAdresseDeclarant
          // 
          resources.ApplyResources(this.lblAdresseDeclarant, "lblAdresseDeclarant");
          this.lblAdresseDeclarant.Name = "lblAdresseDeclarant";
          this.lblAdresseDeclarant.Click += new System.EventHandler(this.lblAdresseDeclarant_Click);
          // 
          // txtCodeDeviseDeclarant
          // 
          this.txtCodeDeviseDeclarant.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          resources.ApplyResources(this.txtCodeDeviseDeclarant, "txtCodeDeviseDeclarant");
          this.txtCodeDeviseDeclarant.Name = "txtCodeDeviseDeclarant";
          this.txtCodeDeviseDeclarant.ReadOnly = true;
          // 
          // lblCodeDeviseDeclarant
          // 
          resources.ApplyResources(this.lblCodeDeviseDeclarant, "lblCodeDeviseDeclarant");
          this.lblCodeDeviseDeclarant.Name = "lblCodeDeviseDeclarant";
          // 
          // lblNumeroTVADeclarant
          // 
          resources.ApplyResources(this.lblNumeroTVADeclarant, "lblNumeroTVADeclarant");
          this.lblNumeroTVADeclarant.Name = "lblNumeroTVADeclarant";
          // 
          // txtNumeroTVADeclarant
          // 
          this.txtNumeroTVADeclarant.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          resources.ApplyResources(this.txtNumeroTVADeclarant, "txtNumeroTVADeclarant");
          this.txtNumeroTVADeclarant.Name = "txtNumeroTVADeclarant";
          this.txtNumeroTVADeclarant.ReadOnly = true;
          // 
          // txtNomSocieteDeclarant
          // 
          this.txtNomSocieteDeclarant.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          resources.ApplyResources(this.txtNomSocieteDeclarant, "txtNomSocieteDeclarant");
          this.txtNomSocieteDeclarant.Name = "txtNomSocieteDeclarant";
          this.txtNomSocieteDeclarant.ReadOnly = true;
          // 
          // lblNomSocieteDeclarant
          // 
          resources.ApplyResources(this.lblNomSocieteDeclarant, "lblNomSocieteDeclarant");
          this.lblNomSocieteDeclarant.Name = "lblNomSocieteDeclarant";
          // 
          // gbChoixTypeDocument
          // 
          this.gbChoixTypeDocument.Controls.Add(this.cmbCategorieDocument);
          this.gbChoixTypeDocument.Controls.Add(this.lblCategorieDocument);
          this.gbChoixTypeDocument.Controls.Add(this.cbPlanComptable);
          this.gbChoixTypeDocument.Controls.Add(this.cbProfitPerte);
          this.gbChoixTypeDocument.Controls.Add(this.cbBilan);
          this.gbChoixTypeDocument.Controls.Add(this.cmbTypeDocument);
          this.gbChoixTypeDocument.Controls.Add(this.lblTypeDocument);
          resources.ApplyResources(this.gbChoixTypeDocument, "gbChoixTypeDocument");
          this.gbChoixTypeDocument.Name = "gbChoixTypeDocument";
          this.gbChoixTypeDocument.TabStop = false;
          // 
          // cmbCategorieDocument
          // 
          this.cmbCategorieDocument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          resources.ApplyResources(this.cmbCategorieDocument, "cmbCategorieDocument");
          this.cmbCategorieDocument.FormattingEnabled = true;
          this.cmbCategorieDocument.Name = "cmbCategorieDocument";
          this.cmbCategorieDocument.SelectedIndexChanged += new System.EventHandler(this.cmbCategorieDocument_SelectedIndexChanged);
          // 
          // lblCategorieDocument
          // 
          resources.ApplyResources(this.lblCategorieDocument, "lblCategorieDocument");
          this.lblCategorieDocument.Name = "lblCategorieDocument";
          // 
          // cbPlanComptable
          // 
          resources.ApplyResources(this.cbPlanComptable, "cbPlanComptable");
          this.cbPlanComptable.Checked = true;
          this.cbPlanComptable.CheckState = System.Windows.Forms.CheckState.Checked;
          this.cbPlanComptable.Name = "cbPlanComptable";
          this.cbPlanComptable.UseVisualStyleBackColor = true;
          this.cbPlanComptable.CheckedChanged += new System.EventHandler(this.cbPlanComptable_CheckedChanged);
          // 
          // cbProfitPerte
          // 
          resources.ApplyResources(this.cbProfitPerte, "cbProfitPerte");
          this.cbProfitPerte.Checked = true;
          this.cbProfitPerte.CheckState = System.Windows.Forms.CheckState.Checked;
          this.cbProfitPerte.Name = "cbProfitPerte";
          this.cbProfitPerte.UseVisualStyleBackColor = true;
          // 
          // cbBilan
          // 
          resources.ApplyResources(this.cbBilan, "cbBilan");
          this.cbBilan.Checked = true;
          this.cbBilan.CheckState = System.Windows.Forms.CheckState.Checked;
          this.cbBilan.Name = "cbBilan";
          this.cbBilan.UseVisualStyleBackColor = true;
          // 
          // cmbTypeDocument
          // 
          this.cmbTypeDocument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbTypeDocument.FormattingEnabled = true;
          resources.ApplyResources(this.cmbTypeDocument, "cmbTypeDocument");
          this.cmbTypeDocument.Name = "cmbTypeDocument";
          this.cmbTypeDocument.SelectedIndexChanged += new System.EventHandler(this.cmbTypeDocument_SelectedIndexChanged);
          // 
          // lblTypeDocument
          // 
          resources.ApplyResources(this.lblTypeDocument, "lblTypeDocument");
          this.lblTypeDocument.Name = "lblTypeDocument";
          // 
          // gbDefinitionPeriode
          // 
          this.gbDefinitionPeriode.Controls.Add(this.cmbDateFinal);
          this.gbDefinitionPeriode.Controls.Add(this.cmbDateDebut);
          this.gbDefinitionPeriode.Controls.Add(this.lblDateFinal);
          this.gbDefinitionPeriode.Controls.Add(this.lblDateDebut);
          this.gbDefinitionPeriode.Controls.Add(this.lblExercice);
          this.gbDefinitionPeriode.Controls.Add(this.cmbExercice);
          resources.ApplyResources(this.gbDefinitionPeriode, "gbDefinitionPeriode");
          this.gbDefinitionPeriode.Name = "gbDefinitionPeriode";
          this.gbDefinitionPeriode.TabStop = false;
          // 
          // cmbDateFinal
          // 
          this.cmbDateFinal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbDateFinal.FormattingEnabled = true;
          resources.ApplyResources(this.cmbDateFinal, "cmbDateFinal");
          this.cmbDateFinal.Name = "cmbDateFinal";
          // 
          // cmbDateDebut
          // 
          this.cmbDateDebut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbDateDebut.FormattingEnabled = true;
          resources.ApplyResources(this.cmbDateDebut, "cmbDateDebut");
          this.cmbDateDebut.Name = "cmbDateDebut";
          // 
          // lblDateFinal
          // 
          resources.ApplyResources(this.lblDateFinal, "lblDateFinal");
          this.lblDateFinal.Name = "lblDateFinal";
          // 
          // lblDateDebut
          // 
          resources.ApplyResources(this.lblDateDebut, "lblDateDebut");
          this.lblDateDebut.Name = "lblDateDebut";
          // 
          // lblExercice
          // 
          resources.ApplyResources(this.lblExercice, "lblExercice");
          this.lblExercice.Name = "lblExercice";
          // 
          // cmbExercice
          // 
          this.cmbExercice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbExercice.FormattingEnabled = true;
          resources.ApplyResources(this.cmbExercice, "cmbExercice");
          this.cmbExercice.Name = "cmbExercice";
          this.cmbExercice.SelectedIndexChanged += new System.EventHandler(this.cmbExercice_SelectedIndexChanged);
          // 
          // lblResultat
          // 
          resources.ApplyResources(this.lblResultat, "lblResultat");
          this.lblResultat.ForeColor = System.Drawing.Color.Blue;
          this.lblResultat.Name = "lblResultat";
          // 
          // lblTempsMis
          // 
          resources.ApplyResources(this.lblTempsMis, "lblTempsMis");
          this.lblTempsMis.ForeColor = System.Drawing.Color.Blue;
          this.lblTempsMis.Name = "lblTempsMis";
          // 
          // pbCDFExport
          // 
          resources.ApplyResources(this.pbCDFExport, "pbCDFExport");
          this.pbCDFExport.Name = "pbCDFExport";
          // 
          // btnValider
          // 
          resources.ApplyResources(this.btnValider, "btnValider");
          this.btnValider.ImageList = this.imglMainForm;
          this.btnValider.Name = "btnValider";
          this.btnValider.UseVisualStyleBackColor = true;
          this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
          // 
          // imglMainForm
          // 
          this.imglMainForm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglMainForm.ImageStream")));
          this.imglMainForm.TransparentColor = System.Drawing.Color.Magenta;
          this.imglMainForm.Images.SetKeyName(0, "IMG_VALIDER2.bmp");
          this.imglMainForm.Images.SetKeyName(1, "IMG_ANNULER2.bmp");
          this.imglMainForm.Images.SetKeyName(2, "IMG_SUPPRIMER.bmp");
          this.imglMainForm.Images.SetKeyName(3, "IMG_HISTORIQUE.BMP");
          // 
          // btnAnnuler
          // 
          this.btnAnnuler.Cursor = System.Windows.Forms.Cursors.Arrow;
          resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
          this.btnAnnuler.ImageList = this.imglMainForm;
          this.btnAnnuler.Name = "btnAnnuler";
          this.btnAnnuler.UseVisualStyleBackColor = true;
          this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
          // 
          // gbCommentaire
          // 
          this.gbCommentaire.Controls.Add(this.rtxtCommentaire);
          resources.ApplyResources(this.gbCommentaire, "gbCommentaire");
          this.gbCommentaire.Name = "gbCommentaire";
          this.gbCommentaire.TabStop = false;
          // 
          // rtxtCommentaire
          // 
          this.rtxtCommentaire.BackColor = System.Drawing.Color.Khaki;
          this.rtxtCommentaire.BorderStyle = System.Windows.Forms.BorderStyle.None;
          resources.ApplyResources(this.rtxtCommentaire, "rtxtCommentaire");
          this.rtxtCommentaire.Name = "rtxtCommentaire";
          // 
          // btnErreurs
          // 
          resources.ApplyResources(this.btnErreurs, "btnErreurs");
          this.btnErreurs.ImageList = this.imglMainForm;
          this.btnErreurs.Name = "btnErreurs";
          this.btnErreurs.UseVisualStyleBackColor = true;
          this.btnErreurs.Click += new System.EventHandler(this.btnErreurs_Click);
          // 
          // btnHistorique
          // 
          resources.ApplyResources(this.btnHistorique, "btnHistorique");
          this.btnHistorique.ImageList = this.imglMainForm;
          this.btnHistorique.Name = "btnHistorique";
          this.btnHistorique.UseVisualStyleBackColor = true;
          this.btnHistorique.Click += new System.EventHandler(this.btnHistorique_Click);
          // 
          // tcEntete
          // 
          this.tcEntete.Controls.Add(this.tpAgent);
          this.tcEntete.Controls.Add(this.tpeCDF);
          resources.ApplyResources(this.tcEntete, "tcEntete");
          this.tcEntete.Name = "tcEntete";
          this.tcEntete.SelectedIndex = 0;
          // 
          // tpAgent
          // 
          this.tpAgent.Controls.Add(this.cbAjoutReference);
          this.tpAgent.Controls.Add(this.cmbLangueDocument);
          this.tpAgent.Controls.Add(this.txtMatriculeAgent);
          this.tpAgent.Controls.Add(this.lblLangueDocument);
          this.tpAgent.Controls.Add(this.lblMatriculeAgent);
          this.tpAgent.Controls.Add(this.lblNumeroTVAAgent);
          this.tpAgent.Controls.Add(this.txtNumeroTVAAgent);
          this.tpAgent.Controls.Add(this.txtNumeroRCSAgent);
          this.tpAgent.Controls.Add(this.lblNumeroRCSAgent);
          resources.ApplyResources(this.tpAgent, "tpAgent");
          this.tpAgent.Name = "tpAgent";
          this.tpAgent.UseVisualStyleBackColor = true;
          // 
          // cbAjoutReference
          // 
          resources.ApplyResources(this.cbAjoutReference, "cbAjoutReference");
          this.cbAjoutReference.Checked = true;
          this.cbAjoutReference.CheckState = System.Windows.Forms.CheckState.Checked;
          this.cbAjoutReference.Name = "cbAjoutReference";
          this.cbAjoutReference.UseVisualStyleBackColor = true;
          // 
          // cmbLangueDocument
          // 
          this.cmbLangueDocument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbLangueDocument.FormattingEnabled = true;
          resources.ApplyResources(this.cmbLangueDocument, "cmbLangueDocument");
          this.cmbLangueDocument.Name = "cmbLangueDocument";
          // 
          // txtMatriculeAgent
          // 
          this.txtMatriculeAgent.BackColor = System.Drawing.Color.LightGray;
          this.txtMatriculeAgent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          resources.ApplyResources(this.txtMatriculeAgent, "txtMatriculeAgent");
          this.txtMatriculeAgent.Name = "txtMatriculeAgent";
          this.txtMatriculeAgent.ReadOnly = true;
          // 
          // lblLangueDocument
          // 
          resources.ApplyResources(this.lblLangueDocument, "lblLangueDocument");
          this.lblLangueDocument.Name = "lblLangueDocument";
          // 
          // lblMatriculeAgent
          // 
          resources.ApplyResources(this.lblMatriculeAgent, "lblMatriculeAgent");
          this.lblMatriculeAgent.Name = "lblMatriculeAgent";
          // 
          // lblNumeroTVAAgent
          // 
          resources.ApplyResources(this.lblNumeroTVAAgent, "lblNumeroTVAAgent");
          this.lblNumeroTVAAgent.Name = "lblNumeroTVAAgent";
          // 
          // txtNumeroTVAAgent
          // 
          this.txtNumeroTVAAgent.BackColor = System.Drawing.Color.LightGray;
          this.txtNumeroTVAAgent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          resources.ApplyResources(this.txtNumeroTVAAgent, "txtNumeroTVAAgent");
          this.txtNumeroTVAAgent.Name = "txtNumeroTVAAgent";
          this.txtNumeroTVAAgent.ReadOnly = true;
          // 
          // txtNumeroRCSAgent
          // 
          this.txtNumeroRCSAgent.BackColor = System.Drawing.Color.LightGray;
          this.txtNumeroRCSAgent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          resources.ApplyResources(this.txtNumeroRCSAgent, "txtNumeroRCSAgent");
          this.txtNumeroRCSAgent.Name = "txtNumeroRCSAgent";
          this.txtNumeroRCSAgent.ReadOnly = true;
          // 
          // lblNumeroRCSAgent
          // 
          resources.ApplyResources(this.lblNumeroRCSAgent, "lblNumeroRCSAgent");
          this.lblNumeroRCSAgent.Name = "lblNumeroRCSAgent";
          // 
          // tpeCDF
          // 
          this.tpeCDF.Controls.Add(this.lbInfoeCDF);
          resources.ApplyResources(this.tpeCDF, "tpeCDF");
          this.tpeCDF.Name = "tpeCDF";
          this.tpeCDF.UseVisualStyleBackColor = true;
          // 
          // lbInfoeCDF
          // 
          resources.ApplyResources(this.lbInfoeCDF, "lbInfoeCDF");
          this.lbInfoeCDF.ForeColor = System.Drawing.Color.Blue;
          this.lbInfoeCDF.FormattingEnabled = true;
          this.lbInfoeCDF.Items.AddRange(new object[] {
            resources.GetString("lbInfoeCDF.Items")});
          this.lbInfoeCDF.Name = "lbInfoeCDF";
          this.lbInfoeCDF.SelectionMode = System.Windows.Forms.SelectionMode.None;
          // 
          // MainForm
          // 
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.tcEntete);
          this.Controls.Add(this.btnHistorique);
          this.Controls.Add(this.btnErreurs);
          this.Controls.Add(this.gbCommentaire);
          this.Controls.Add(this.btnAnnuler);
          this.Controls.Add(this.btnValider);
          this.Controls.Add(this.pbCDFExport);
          this.Controls.Add(this.lblTempsMis);
          this.Controls.Add(this.lblResultat);
          this.Controls.Add(this.gbDefinitionPeriode);
          this.Controls.Add(this.gbChoixTypeDocument);
          this.Controls.Add(this.gbDossierSelectionne);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "MainForm";
          this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
          this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
          this.gbDossierSelectionne.ResumeLayout(false);
          this.gbDossierSelectionne.PerformLayout();
          this.gbChoixTypeDocument.ResumeLayout(false);
          this.gbChoixTypeDocument.PerformLayout();
          this.gbDefinitionPeriode.ResumeLayout(false);
          this.gbDefinitionPeriode.PerformLayout();
          this.gbCommentaire.ResumeLayout(false);
          this.tcEntete.ResumeLayout(false);
          this.tpAgent.ResumeLayout(false);
          this.tpAgent.PerformLayout();
          this.tpeCDF.ResumeLayout(false);
          this.ResumeLayout(false);
          this.PerformLayout();
        }
        #endregion
    }
}
