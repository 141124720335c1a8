using System.Windows.Forms;

namespace GALTEVAN.Forms.Forms
{
    partial class FormComparacion
    {
        private System.ComponentModel.IContainer components = null;


        // Panels
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.GroupBox grpSource;
        private System.Windows.Forms.ComboBox cmbSourceType;
        private System.Windows.Forms.Panel pnlSourceConn;
        private System.Windows.Forms.Panel pnlSourceFile;
        private System.Windows.Forms.TextBox txtSourceFile;
        private System.Windows.Forms.Button btnBrowseSource;
        private System.Windows.Forms.Panel pnlSourceBak;
        private System.Windows.Forms.TextBox txtSourceBak;
        private System.Windows.Forms.Button btnBrowseSourceBak;
        private System.Windows.Forms.Label lblSourceBakSrv;
        private System.Windows.Forms.TextBox txtSourceBakServer;

        private System.Windows.Forms.GroupBox grpTarget;
        private System.Windows.Forms.ComboBox cmbTargetType;
        private System.Windows.Forms.Panel pnlTargetConn;
        private System.Windows.Forms.Panel pnlTargetFile;
        private System.Windows.Forms.TextBox txtTargetFile;
        private System.Windows.Forms.Button btnBrowseTarget;
        private System.Windows.Forms.Panel pnlTargetBak;
        private System.Windows.Forms.TextBox txtTargetBak;
        private System.Windows.Forms.Button btnBrowseTargetBak;
        private System.Windows.Forms.Label lblTargetBakSrv;
        private System.Windows.Forms.TextBox txtTargetBakServer;

        private System.Windows.Forms.Button btnCompare;
        private System.Windows.Forms.Button btnCancel;

        private System.Windows.Forms.Panel pnlStats;
        private System.Windows.Forms.Label lblModified;
        private System.Windows.Forms.Label lblOnlySource;
        private System.Windows.Forms.Label lblOnlyTarget;
        private System.Windows.Forms.Label lblEqual;

        private System.Windows.Forms.ComboBox cmbFilterType;
        private System.Windows.Forms.ComboBox cmbFilterStatus;
        private System.Windows.Forms.TextBox txtSearch;

        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.ListView lstObjects;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colStatus;

        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlDiffHeader;
        private System.Windows.Forms.Label lblDiffTitle;
        private System.Windows.Forms.Label lblDiffStatus;
        private System.Windows.Forms.Button btnCopySource;
        private System.Windows.Forms.Button btnCopyTarget;
        private System.Windows.Forms.SplitContainer splitDiff;

        private System.Windows.Forms.Panel pnlSrcDiff;
        private System.Windows.Forms.Label lblSrcHeader;
        private System.Windows.Forms.RichTextBox rtbSource;
        private System.Windows.Forms.Panel pnlTgtDiff;
        private System.Windows.Forms.Label lblTgtHeader;
        private System.Windows.Forms.RichTextBox rtbTarget;

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbServerOrigen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtContrasenaOrigen;
        private System.Windows.Forms.TextBox txtUserOrigen;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbBaseDatosOrigen;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtContrasenaDestino;
        private System.Windows.Forms.TextBox txtUserDestino;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbBaseDatosDestino;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbServerDestino;
        private System.Windows.Forms.Label label9;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer code

        private void InitializeComponent()
        {
            pnlTop = new Panel();
            grpSource = new GroupBox();
            cmbSourceType = new ComboBox();
            pnlSourceConn = new Panel();
            txtContrasenaOrigen = new TextBox();
            txtUserOrigen = new TextBox();
            label5 = new Label();
            label4 = new Label();
            cmbBaseDatosOrigen = new ComboBox();
            label3 = new Label();
            cmbServerOrigen = new ComboBox();
            label2 = new Label();
            pnlSourceFile = new Panel();
            txtSourceFile = new TextBox();
            btnBrowseSource = new Button();
            pnlSourceBak = new Panel();
            txtSourceBak = new TextBox();
            btnBrowseSourceBak = new Button();
            lblSourceBakSrv = new Label();
            txtSourceBakServer = new TextBox();
            grpTarget = new GroupBox();
            cmbTargetType = new ComboBox();
            pnlTargetConn = new Panel();
            txtContrasenaDestino = new TextBox();
            txtUserDestino = new TextBox();
            label6 = new Label();
            label7 = new Label();
            cmbBaseDatosDestino = new ComboBox();
            label8 = new Label();
            cmbServerDestino = new ComboBox();
            label9 = new Label();
            pnlTargetFile = new Panel();
            txtTargetFile = new TextBox();
            btnBrowseTarget = new Button();
            pnlTargetBak = new Panel();
            txtTargetBak = new TextBox();
            btnBrowseTargetBak = new Button();
            lblTargetBakSrv = new Label();
            txtTargetBakServer = new TextBox();
            btnCompare = new Button();
            btnCancel = new Button();
            pnlStats = new Panel();
            label1 = new Label();
            lblModified = new Label();
            lblOnlySource = new Label();
            lblOnlyTarget = new Label();
            lblEqual = new Label();
            cmbFilterType = new ComboBox();
            cmbFilterStatus = new ComboBox();
            txtSearch = new TextBox();
            splitMain = new SplitContainer();
            lstObjects = new ListView();
            colType = new ColumnHeader();
            colName = new ColumnHeader();
            colStatus = new ColumnHeader();
            pnlRight = new Panel();
            splitDiff = new SplitContainer();
            pnlSrcDiff = new Panel();
            rtbSource = new RichTextBox();
            lblSrcHeader = new Label();
            pnlTgtDiff = new Panel();
            rtbTarget = new RichTextBox();
            lblTgtHeader = new Label();
            pnlDiffHeader = new Panel();
            lblDiffTitle = new Label();
            lblDiffStatus = new Label();
            btnCopySource = new Button();
            btnCopyTarget = new Button();
            statusStrip = new StatusStrip();
            toolStripStatus = new ToolStripStatusLabel();
            progressBar = new ToolStripProgressBar();
            pnlTop.SuspendLayout();
            grpSource.SuspendLayout();
            pnlSourceConn.SuspendLayout();
            pnlSourceFile.SuspendLayout();
            pnlSourceBak.SuspendLayout();
            grpTarget.SuspendLayout();
            pnlTargetConn.SuspendLayout();
            pnlTargetFile.SuspendLayout();
            pnlTargetBak.SuspendLayout();
            pnlStats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitMain).BeginInit();
            splitMain.Panel1.SuspendLayout();
            splitMain.Panel2.SuspendLayout();
            splitMain.SuspendLayout();
            pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitDiff).BeginInit();
            splitDiff.Panel1.SuspendLayout();
            splitDiff.Panel2.SuspendLayout();
            splitDiff.SuspendLayout();
            pnlSrcDiff.SuspendLayout();
            pnlTgtDiff.SuspendLayout();
            pnlDiffHeader.SuspendLayout();
            statusStrip.SuspendLayout();
            SuspendLayout();
            // 
            // pnlTop
            // 
            pnlTop.BackColor = System.Drawing.Color.FromArgb(37, 37, 38);
            pnlTop.Controls.Add(grpSource);
            pnlTop.Controls.Add(grpTarget);
            pnlTop.Controls.Add(btnCompare);
            pnlTop.Controls.Add(btnCancel);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Padding = new Padding(8);
            pnlTop.Size = new System.Drawing.Size(1400, 158);
            pnlTop.TabIndex = 2;
            // 
            // grpSource
            // 
            grpSource.BackColor = System.Drawing.Color.FromArgb(37, 37, 38);
            grpSource.Controls.Add(cmbSourceType);
            grpSource.Controls.Add(pnlSourceConn);
            grpSource.Controls.Add(pnlSourceFile);
            grpSource.Controls.Add(pnlSourceBak);
            grpSource.ForeColor = System.Drawing.Color.FromArgb(0, 120, 212);
            grpSource.Location = new System.Drawing.Point(8, 8);
            grpSource.Name = "grpSource";
            grpSource.Size = new System.Drawing.Size(580, 140);
            grpSource.TabIndex = 0;
            grpSource.TabStop = false;
            grpSource.Text = "Origen";
            // 
            // cmbSourceType
            // 
            cmbSourceType.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            cmbSourceType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSourceType.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            cmbSourceType.Items.AddRange(new object[] { "Conexión SQL Server", "Archivo .sql", "Archivo .bak", "Archivo .dacpac" });
            cmbSourceType.Location = new System.Drawing.Point(10, 22);
            cmbSourceType.Name = "cmbSourceType";
            cmbSourceType.Size = new System.Drawing.Size(555, 23);
            cmbSourceType.TabIndex = 0;
            cmbSourceType.SelectedIndexChanged += cmbSourceType_SelectedIndexChanged;
            // 
            // pnlSourceConn
            // 
            pnlSourceConn.Controls.Add(txtContrasenaOrigen);
            pnlSourceConn.Controls.Add(txtUserOrigen);
            pnlSourceConn.Controls.Add(label5);
            pnlSourceConn.Controls.Add(label4);
            pnlSourceConn.Controls.Add(cmbBaseDatosOrigen);
            pnlSourceConn.Controls.Add(label3);
            pnlSourceConn.Controls.Add(cmbServerOrigen);
            pnlSourceConn.Controls.Add(label2);
            pnlSourceConn.Location = new System.Drawing.Point(10, 52);
            pnlSourceConn.Name = "pnlSourceConn";
            pnlSourceConn.Size = new System.Drawing.Size(555, 80);
            pnlSourceConn.TabIndex = 1;
            // 
            // txtContrasenaOrigen
            // 
            txtContrasenaOrigen.BackColor = System.Drawing.Color.White;
            txtContrasenaOrigen.BorderStyle = BorderStyle.FixedSingle;
            txtContrasenaOrigen.ForeColor = System.Drawing.Color.Black;
            txtContrasenaOrigen.Location = new System.Drawing.Point(342, 39);
            txtContrasenaOrigen.Name = "txtContrasenaOrigen";
            txtContrasenaOrigen.Size = new System.Drawing.Size(187, 23);
            txtContrasenaOrigen.TabIndex = 10;
            // 
            // txtUserOrigen
            // 
            txtUserOrigen.BackColor = System.Drawing.Color.White;
            txtUserOrigen.BorderStyle = BorderStyle.FixedSingle;
            txtUserOrigen.ForeColor = System.Drawing.Color.Black;
            txtUserOrigen.Location = new System.Drawing.Point(62, 39);
            txtUserOrigen.Name = "txtUserOrigen";
            txtUserOrigen.Size = new System.Drawing.Size(181, 23);
            txtUserOrigen.TabIndex = 8;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(260, 42);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(70, 15);
            label5.TabIndex = 9;
            label5.Text = "Contraseña:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(7, 42);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(50, 15);
            label4.TabIndex = 7;
            label4.Text = "Usuario:";
            // 
            // cmbBaseDatosOrigen
            // 
            cmbBaseDatosOrigen.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            cmbBaseDatosOrigen.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBaseDatosOrigen.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            cmbBaseDatosOrigen.Location = new System.Drawing.Point(342, 11);
            cmbBaseDatosOrigen.Name = "cmbBaseDatosOrigen";
            cmbBaseDatosOrigen.Size = new System.Drawing.Size(187, 23);
            cmbBaseDatosOrigen.TabIndex = 6;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(260, 14);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(67, 15);
            label3.TabIndex = 5;
            label3.Text = "Base Datos:";
            // 
            // cmbServerOrigen
            // 
            cmbServerOrigen.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            cmbServerOrigen.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbServerOrigen.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            cmbServerOrigen.Items.AddRange(new object[] { "sqldev.example,50401", "sqltest.example,50403", "sqlsta.example,50404" });
            cmbServerOrigen.Location = new System.Drawing.Point(62, 11);
            cmbServerOrigen.Name = "cmbServerOrigen";
            cmbServerOrigen.Size = new System.Drawing.Size(182, 23);
            cmbServerOrigen.TabIndex = 4;
            cmbServerOrigen.SelectedIndexChanged += cmbServerOrigen_SelectedIndexChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(7, 14);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(42, 15);
            label2.TabIndex = 1;
            label2.Text = "Server:";
            // 
            // pnlSourceFile
            // 
            pnlSourceFile.Controls.Add(txtSourceFile);
            pnlSourceFile.Controls.Add(btnBrowseSource);
            pnlSourceFile.Location = new System.Drawing.Point(10, 52);
            pnlSourceFile.Name = "pnlSourceFile";
            pnlSourceFile.Size = new System.Drawing.Size(555, 30);
            pnlSourceFile.TabIndex = 2;
            pnlSourceFile.Visible = false;
            // 
            // txtSourceFile
            // 
            txtSourceFile.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            txtSourceFile.BorderStyle = BorderStyle.FixedSingle;
            txtSourceFile.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            txtSourceFile.Location = new System.Drawing.Point(0, 0);
            txtSourceFile.Name = "txtSourceFile";
            txtSourceFile.ReadOnly = true;
            txtSourceFile.Size = new System.Drawing.Size(510, 23);
            txtSourceFile.TabIndex = 0;
            // 
            // btnBrowseSource
            // 
            btnBrowseSource.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            btnBrowseSource.FlatStyle = FlatStyle.Flat;
            btnBrowseSource.ForeColor = System.Drawing.Color.White;
            btnBrowseSource.Location = new System.Drawing.Point(515, 0);
            btnBrowseSource.Name = "btnBrowseSource";
            btnBrowseSource.Size = new System.Drawing.Size(36, 23);
            btnBrowseSource.TabIndex = 1;
            btnBrowseSource.Text = "...";
            btnBrowseSource.UseVisualStyleBackColor = false;
            btnBrowseSource.Click += btnBrowseSource_Click;
            // 
            // pnlSourceBak
            // 
            pnlSourceBak.Controls.Add(txtSourceBak);
            pnlSourceBak.Controls.Add(btnBrowseSourceBak);
            pnlSourceBak.Controls.Add(lblSourceBakSrv);
            pnlSourceBak.Controls.Add(txtSourceBakServer);
            pnlSourceBak.Location = new System.Drawing.Point(10, 52);
            pnlSourceBak.Name = "pnlSourceBak";
            pnlSourceBak.Size = new System.Drawing.Size(555, 80);
            pnlSourceBak.TabIndex = 3;
            pnlSourceBak.Visible = false;
            // 
            // txtSourceBak
            // 
            txtSourceBak.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            txtSourceBak.BorderStyle = BorderStyle.FixedSingle;
            txtSourceBak.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            txtSourceBak.Location = new System.Drawing.Point(0, 0);
            txtSourceBak.Name = "txtSourceBak";
            txtSourceBak.ReadOnly = true;
            txtSourceBak.Size = new System.Drawing.Size(510, 23);
            txtSourceBak.TabIndex = 0;
            // 
            // btnBrowseSourceBak
            // 
            btnBrowseSourceBak.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            btnBrowseSourceBak.FlatStyle = FlatStyle.Flat;
            btnBrowseSourceBak.ForeColor = System.Drawing.Color.White;
            btnBrowseSourceBak.Location = new System.Drawing.Point(515, 0);
            btnBrowseSourceBak.Name = "btnBrowseSourceBak";
            btnBrowseSourceBak.Size = new System.Drawing.Size(36, 23);
            btnBrowseSourceBak.TabIndex = 1;
            btnBrowseSourceBak.Text = "...";
            btnBrowseSourceBak.UseVisualStyleBackColor = false;
            btnBrowseSourceBak.Click += btnBrowseSourceBak_Click;
            // 
            // lblSourceBakSrv
            // 
            lblSourceBakSrv.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            lblSourceBakSrv.Location = new System.Drawing.Point(0, 30);
            lblSourceBakSrv.Name = "lblSourceBakSrv";
            lblSourceBakSrv.Size = new System.Drawing.Size(200, 16);
            lblSourceBakSrv.TabIndex = 2;
            lblSourceBakSrv.Text = "Servidor SQL para restaurar:";
            // 
            // txtSourceBakServer
            // 
            txtSourceBakServer.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            txtSourceBakServer.BorderStyle = BorderStyle.FixedSingle;
            txtSourceBakServer.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            txtSourceBakServer.Location = new System.Drawing.Point(0, 50);
            txtSourceBakServer.Name = "txtSourceBakServer";
            txtSourceBakServer.Size = new System.Drawing.Size(555, 23);
            txtSourceBakServer.TabIndex = 3;
            txtSourceBakServer.Text = "Server=.;Integrated Security=True;";
            // 
            // grpTarget
            // 
            grpTarget.BackColor = System.Drawing.Color.FromArgb(37, 37, 38);
            grpTarget.Controls.Add(cmbTargetType);
            grpTarget.Controls.Add(pnlTargetConn);
            grpTarget.Controls.Add(pnlTargetFile);
            grpTarget.Controls.Add(pnlTargetBak);
            grpTarget.ForeColor = System.Drawing.Color.FromArgb(196, 43, 28);
            grpTarget.Location = new System.Drawing.Point(600, 8);
            grpTarget.Name = "grpTarget";
            grpTarget.Size = new System.Drawing.Size(580, 140);
            grpTarget.TabIndex = 1;
            grpTarget.TabStop = false;
            grpTarget.Text = "Destino";
            // 
            // cmbTargetType
            // 
            cmbTargetType.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            cmbTargetType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTargetType.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            cmbTargetType.Items.AddRange(new object[] { "Conexión SQL Server", "Archivo .sql", "Archivo .bak", "Archivo .dacpac" });
            cmbTargetType.Location = new System.Drawing.Point(10, 22);
            cmbTargetType.Name = "cmbTargetType";
            cmbTargetType.Size = new System.Drawing.Size(555, 23);
            cmbTargetType.TabIndex = 0;
            cmbTargetType.SelectedIndexChanged += cmbTargetType_SelectedIndexChanged;
            // 
            // pnlTargetConn
            // 
            pnlTargetConn.Controls.Add(txtContrasenaDestino);
            pnlTargetConn.Controls.Add(txtUserDestino);
            pnlTargetConn.Controls.Add(label6);
            pnlTargetConn.Controls.Add(label7);
            pnlTargetConn.Controls.Add(cmbBaseDatosDestino);
            pnlTargetConn.Controls.Add(label8);
            pnlTargetConn.Controls.Add(cmbServerDestino);
            pnlTargetConn.Controls.Add(label9);
            pnlTargetConn.Location = new System.Drawing.Point(10, 52);
            pnlTargetConn.Name = "pnlTargetConn";
            pnlTargetConn.Size = new System.Drawing.Size(555, 80);
            pnlTargetConn.TabIndex = 1;
            // 
            // txtContrasenaDestino
            // 
            txtContrasenaDestino.BackColor = System.Drawing.Color.White;
            txtContrasenaDestino.BorderStyle = BorderStyle.FixedSingle;
            txtContrasenaDestino.ForeColor = System.Drawing.Color.Black;
            txtContrasenaDestino.Location = new System.Drawing.Point(349, 39);
            txtContrasenaDestino.Name = "txtContrasenaDestino";
            txtContrasenaDestino.Size = new System.Drawing.Size(187, 23);
            txtContrasenaDestino.TabIndex = 18;
            // 
            // txtUserDestino
            // 
            txtUserDestino.BackColor = System.Drawing.Color.White;
            txtUserDestino.BorderStyle = BorderStyle.FixedSingle;
            txtUserDestino.ForeColor = System.Drawing.Color.Black;
            txtUserDestino.Location = new System.Drawing.Point(65, 39);
            txtUserDestino.Name = "txtUserDestino";
            txtUserDestino.Size = new System.Drawing.Size(187, 23);
            txtUserDestino.TabIndex = 16;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(273, 42);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(70, 15);
            label6.TabIndex = 17;
            label6.Text = "Contraseña:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(9, 42);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(50, 15);
            label7.TabIndex = 15;
            label7.Text = "Usuario:";
            // 
            // cmbBaseDatosDestino
            // 
            cmbBaseDatosDestino.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            cmbBaseDatosDestino.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBaseDatosDestino.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            cmbBaseDatosDestino.Location = new System.Drawing.Point(349, 11);
            cmbBaseDatosDestino.Name = "cmbBaseDatosDestino";
            cmbBaseDatosDestino.Size = new System.Drawing.Size(187, 23);
            cmbBaseDatosDestino.TabIndex = 14;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(273, 14);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(67, 15);
            label8.TabIndex = 13;
            label8.Text = "Base Datos:";
            // 
            // cmbServerDestino
            // 
            cmbServerDestino.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            cmbServerDestino.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbServerDestino.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            cmbServerDestino.Items.AddRange(new object[] { "sqldev.example,50401", "sqltest.example,50403", "sqlsta.example,50404" });
            cmbServerDestino.Location = new System.Drawing.Point(65, 11);
            cmbServerDestino.Name = "cmbServerDestino";
            cmbServerDestino.Size = new System.Drawing.Size(187, 23);
            cmbServerDestino.TabIndex = 12;
            cmbServerDestino.SelectedIndexChanged += cmbServerDestino_SelectedIndexChanged;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(9, 14);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(42, 15);
            label9.TabIndex = 11;
            label9.Text = "Server:";
            // 
            // pnlTargetFile
            // 
            pnlTargetFile.Controls.Add(txtTargetFile);
            pnlTargetFile.Controls.Add(btnBrowseTarget);
            pnlTargetFile.Location = new System.Drawing.Point(10, 52);
            pnlTargetFile.Name = "pnlTargetFile";
            pnlTargetFile.Size = new System.Drawing.Size(555, 30);
            pnlTargetFile.TabIndex = 2;
            pnlTargetFile.Visible = false;
            // 
            // txtTargetFile
            // 
            txtTargetFile.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            txtTargetFile.BorderStyle = BorderStyle.FixedSingle;
            txtTargetFile.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            txtTargetFile.Location = new System.Drawing.Point(0, 0);
            txtTargetFile.Name = "txtTargetFile";
            txtTargetFile.ReadOnly = true;
            txtTargetFile.Size = new System.Drawing.Size(510, 23);
            txtTargetFile.TabIndex = 0;
            // 
            // btnBrowseTarget
            // 
            btnBrowseTarget.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            btnBrowseTarget.FlatStyle = FlatStyle.Flat;
            btnBrowseTarget.ForeColor = System.Drawing.Color.White;
            btnBrowseTarget.Location = new System.Drawing.Point(515, 0);
            btnBrowseTarget.Name = "btnBrowseTarget";
            btnBrowseTarget.Size = new System.Drawing.Size(36, 23);
            btnBrowseTarget.TabIndex = 1;
            btnBrowseTarget.Text = "...";
            btnBrowseTarget.UseVisualStyleBackColor = false;
            btnBrowseTarget.Click += btnBrowseTarget_Click;
            // 
            // pnlTargetBak
            // 
            pnlTargetBak.Controls.Add(txtTargetBak);
            pnlTargetBak.Controls.Add(btnBrowseTargetBak);
            pnlTargetBak.Controls.Add(lblTargetBakSrv);
            pnlTargetBak.Controls.Add(txtTargetBakServer);
            pnlTargetBak.Location = new System.Drawing.Point(10, 52);
            pnlTargetBak.Name = "pnlTargetBak";
            pnlTargetBak.Size = new System.Drawing.Size(555, 80);
            pnlTargetBak.TabIndex = 3;
            pnlTargetBak.Visible = false;
            // 
            // txtTargetBak
            // 
            txtTargetBak.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            txtTargetBak.BorderStyle = BorderStyle.FixedSingle;
            txtTargetBak.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            txtTargetBak.Location = new System.Drawing.Point(0, 0);
            txtTargetBak.Name = "txtTargetBak";
            txtTargetBak.ReadOnly = true;
            txtTargetBak.Size = new System.Drawing.Size(510, 23);
            txtTargetBak.TabIndex = 0;
            // 
            // btnBrowseTargetBak
            // 
            btnBrowseTargetBak.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            btnBrowseTargetBak.FlatStyle = FlatStyle.Flat;
            btnBrowseTargetBak.ForeColor = System.Drawing.Color.White;
            btnBrowseTargetBak.Location = new System.Drawing.Point(515, 0);
            btnBrowseTargetBak.Name = "btnBrowseTargetBak";
            btnBrowseTargetBak.Size = new System.Drawing.Size(36, 23);
            btnBrowseTargetBak.TabIndex = 1;
            btnBrowseTargetBak.Text = "...";
            btnBrowseTargetBak.UseVisualStyleBackColor = false;
            btnBrowseTargetBak.Click += btnBrowseTargetBak_Click;
            // 
            // lblTargetBakSrv
            // 
            lblTargetBakSrv.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            lblTargetBakSrv.Location = new System.Drawing.Point(0, 30);
            lblTargetBakSrv.Name = "lblTargetBakSrv";
            lblTargetBakSrv.Size = new System.Drawing.Size(200, 16);
            lblTargetBakSrv.TabIndex = 2;
            lblTargetBakSrv.Text = "Servidor SQL para restaurar:";
            // 
            // txtTargetBakServer
            // 
            txtTargetBakServer.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            txtTargetBakServer.BorderStyle = BorderStyle.FixedSingle;
            txtTargetBakServer.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            txtTargetBakServer.Location = new System.Drawing.Point(0, 50);
            txtTargetBakServer.Name = "txtTargetBakServer";
            txtTargetBakServer.Size = new System.Drawing.Size(555, 23);
            txtTargetBakServer.TabIndex = 3;
            txtTargetBakServer.Text = "Server=.;Integrated Security=True;";
            // 
            // btnCompare
            // 
            btnCompare.BackColor = System.Drawing.Color.FromArgb(0, 120, 212);
            btnCompare.FlatStyle = FlatStyle.Flat;
            btnCompare.ForeColor = System.Drawing.Color.White;
            btnCompare.Location = new System.Drawing.Point(1196, 30);
            btnCompare.Name = "btnCompare";
            btnCompare.Size = new System.Drawing.Size(130, 40);
            btnCompare.TabIndex = 2;
            btnCompare.Text = "▶  Comparar";
            btnCompare.UseVisualStyleBackColor = false;
            btnCompare.Click += btnCompare_Click;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.Location = new System.Drawing.Point(1196, 78);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(130, 32);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "✖  Cancelar";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Visible = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // pnlStats
            // 
            pnlStats.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            pnlStats.Controls.Add(label1);
            pnlStats.Controls.Add(lblModified);
            pnlStats.Controls.Add(lblOnlySource);
            pnlStats.Controls.Add(lblOnlyTarget);
            pnlStats.Controls.Add(lblEqual);
            pnlStats.Controls.Add(cmbFilterType);
            pnlStats.Controls.Add(cmbFilterStatus);
            pnlStats.Controls.Add(txtSearch);
            pnlStats.Dock = DockStyle.Top;
            pnlStats.Location = new System.Drawing.Point(0, 158);
            pnlStats.Name = "pnlStats";
            pnlStats.Size = new System.Drawing.Size(1400, 38);
            pnlStats.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(772, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(45, 15);
            label1.TabIndex = 7;
            label1.Text = "Buscar:";
            // 
            // lblModified
            // 
            lblModified.BackColor = System.Drawing.Color.FromArgb(255, 140, 0);
            lblModified.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            lblModified.ForeColor = System.Drawing.Color.White;
            lblModified.Location = new System.Drawing.Point(8, 8);
            lblModified.Name = "lblModified";
            lblModified.Size = new System.Drawing.Size(110, 22);
            lblModified.TabIndex = 0;
            lblModified.Text = "0 Modificados";
            lblModified.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOnlySource
            // 
            lblOnlySource.BackColor = System.Drawing.Color.FromArgb(14, 122, 13);
            lblOnlySource.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            lblOnlySource.ForeColor = System.Drawing.Color.White;
            lblOnlySource.Location = new System.Drawing.Point(124, 8);
            lblOnlySource.Name = "lblOnlySource";
            lblOnlySource.Size = new System.Drawing.Size(100, 22);
            lblOnlySource.TabIndex = 1;
            lblOnlySource.Text = "0 Solo Origen";
            lblOnlySource.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOnlyTarget
            // 
            lblOnlyTarget.BackColor = System.Drawing.Color.FromArgb(196, 43, 28);
            lblOnlyTarget.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            lblOnlyTarget.ForeColor = System.Drawing.Color.White;
            lblOnlyTarget.Location = new System.Drawing.Point(230, 8);
            lblOnlyTarget.Name = "lblOnlyTarget";
            lblOnlyTarget.Size = new System.Drawing.Size(100, 22);
            lblOnlyTarget.TabIndex = 2;
            lblOnlyTarget.Text = "0 Solo Destino";
            lblOnlyTarget.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEqual
            // 
            lblEqual.BackColor = System.Drawing.Color.FromArgb(100, 100, 100);
            lblEqual.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            lblEqual.ForeColor = System.Drawing.Color.White;
            lblEqual.Location = new System.Drawing.Point(336, 8);
            lblEqual.Name = "lblEqual";
            lblEqual.Size = new System.Drawing.Size(90, 22);
            lblEqual.TabIndex = 3;
            lblEqual.Text = "0 Iguales";
            lblEqual.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbFilterType
            // 
            cmbFilterType.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            cmbFilterType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilterType.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            cmbFilterType.Items.AddRange(new object[] { "Todos los tipos", "Table", "View", "StoredProcedure", "Function", "Trigger" });
            cmbFilterType.Location = new System.Drawing.Point(440, 8);
            cmbFilterType.Name = "cmbFilterType";
            cmbFilterType.Size = new System.Drawing.Size(155, 23);
            cmbFilterType.TabIndex = 4;
            cmbFilterType.SelectedIndexChanged += cmbFilterType_SelectedIndexChanged;
            // 
            // cmbFilterStatus
            // 
            cmbFilterStatus.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            cmbFilterStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilterStatus.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            cmbFilterStatus.Items.AddRange(new object[] { "Todos los estados", "Modificados", "Solo en Origen", "Solo en Destino", "Iguales" });
            cmbFilterStatus.Location = new System.Drawing.Point(601, 8);
            cmbFilterStatus.Name = "cmbFilterStatus";
            cmbFilterStatus.Size = new System.Drawing.Size(155, 23);
            cmbFilterStatus.TabIndex = 5;
            cmbFilterStatus.SelectedIndexChanged += cmbFilterStatus_SelectedIndexChanged;
            // 
            // txtSearch
            // 
            txtSearch.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            txtSearch.BorderStyle = BorderStyle.FixedSingle;
            txtSearch.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            txtSearch.Location = new System.Drawing.Point(823, 8);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new System.Drawing.Size(180, 23);
            txtSearch.TabIndex = 6;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // splitMain
            // 
            splitMain.BackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            splitMain.Dock = DockStyle.Fill;
            splitMain.Location = new System.Drawing.Point(0, 196);
            splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            splitMain.Panel1.Controls.Add(lstObjects);
            // 
            // splitMain.Panel2
            // 
            splitMain.Panel2.Controls.Add(pnlRight);
            splitMain.Size = new System.Drawing.Size(1400, 642);
            splitMain.SplitterDistance = 1129;
            splitMain.TabIndex = 0;
            // 
            // lstObjects
            // 
            lstObjects.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            lstObjects.BorderStyle = BorderStyle.None;
            lstObjects.Columns.AddRange(new ColumnHeader[] { colType, colName, colStatus });
            lstObjects.Dock = DockStyle.Fill;
            lstObjects.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            lstObjects.FullRowSelect = true;
            lstObjects.HideSelection = false;
            lstObjects.Location = new System.Drawing.Point(0, 0);
            lstObjects.Name = "lstObjects";
            lstObjects.OwnerDraw = true;
            lstObjects.Size = new System.Drawing.Size(1129, 642);
            lstObjects.TabIndex = 0;
            lstObjects.UseCompatibleStateImageBehavior = false;
            lstObjects.View = View.Details;
            lstObjects.DrawColumnHeader += lstObjects_DrawColumnHeader;
            lstObjects.DrawItem += lstObjects_DrawItem;
            lstObjects.DrawSubItem += lstObjects_DrawSubItem;
            lstObjects.SelectedIndexChanged += lstObjects_SelectedIndexChanged;
            // 
            // colType
            // 
            colType.Text = "Tipo";
            colType.Width = 110;
            // 
            // colName
            // 
            colName.Text = "Nombre";
            colName.Width = 150;
            // 
            // colStatus
            // 
            colStatus.Text = "Estado";
            colStatus.Width = 100;
            // 
            // pnlRight
            // 
            pnlRight.Controls.Add(splitDiff);
            pnlRight.Controls.Add(pnlDiffHeader);
            pnlRight.Dock = DockStyle.Fill;
            pnlRight.Location = new System.Drawing.Point(0, 0);
            pnlRight.Name = "pnlRight";
            pnlRight.Size = new System.Drawing.Size(267, 642);
            pnlRight.TabIndex = 0;
            // 
            // splitDiff
            // 
            splitDiff.BackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            splitDiff.Dock = DockStyle.Fill;
            splitDiff.Location = new System.Drawing.Point(0, 38);
            splitDiff.Name = "splitDiff";
            // 
            // splitDiff.Panel1
            // 
            splitDiff.Panel1.Controls.Add(pnlSrcDiff);
            // 
            // splitDiff.Panel2
            // 
            splitDiff.Panel2.Controls.Add(pnlTgtDiff);
            splitDiff.Size = new System.Drawing.Size(267, 604);
            splitDiff.SplitterDistance = 89;
            splitDiff.TabIndex = 0;
            // 
            // pnlSrcDiff
            // 
            pnlSrcDiff.Controls.Add(rtbSource);
            pnlSrcDiff.Controls.Add(lblSrcHeader);
            pnlSrcDiff.Dock = DockStyle.Fill;
            pnlSrcDiff.Location = new System.Drawing.Point(0, 0);
            pnlSrcDiff.Name = "pnlSrcDiff";
            pnlSrcDiff.Size = new System.Drawing.Size(89, 604);
            pnlSrcDiff.TabIndex = 0;
            // 
            // rtbSource
            // 
            rtbSource.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            rtbSource.BorderStyle = BorderStyle.None;
            rtbSource.Dock = DockStyle.Fill;
            rtbSource.Font = new System.Drawing.Font("Consolas", 10F);
            rtbSource.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            rtbSource.Location = new System.Drawing.Point(0, 26);
            rtbSource.Name = "rtbSource";
            rtbSource.ReadOnly = true;
            rtbSource.Size = new System.Drawing.Size(89, 578);
            rtbSource.TabIndex = 0;
            rtbSource.Text = "";
            rtbSource.WordWrap = false;
            // 
            // lblSrcHeader
            // 
            lblSrcHeader.BackColor = System.Drawing.Color.FromArgb(14, 58, 26);
            lblSrcHeader.Dock = DockStyle.Top;
            lblSrcHeader.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblSrcHeader.ForeColor = System.Drawing.Color.FromArgb(76, 175, 80);
            lblSrcHeader.Location = new System.Drawing.Point(0, 0);
            lblSrcHeader.Name = "lblSrcHeader";
            lblSrcHeader.Size = new System.Drawing.Size(89, 26);
            lblSrcHeader.TabIndex = 1;
            lblSrcHeader.Text = "  Origen";
            lblSrcHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlTgtDiff
            // 
            pnlTgtDiff.Controls.Add(rtbTarget);
            pnlTgtDiff.Controls.Add(lblTgtHeader);
            pnlTgtDiff.Dock = DockStyle.Fill;
            pnlTgtDiff.Location = new System.Drawing.Point(0, 0);
            pnlTgtDiff.Name = "pnlTgtDiff";
            pnlTgtDiff.Size = new System.Drawing.Size(174, 604);
            pnlTgtDiff.TabIndex = 0;
            // 
            // rtbTarget
            // 
            rtbTarget.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            rtbTarget.BorderStyle = BorderStyle.None;
            rtbTarget.Dock = DockStyle.Fill;
            rtbTarget.Font = new System.Drawing.Font("Consolas", 10F);
            rtbTarget.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            rtbTarget.Location = new System.Drawing.Point(0, 26);
            rtbTarget.Name = "rtbTarget";
            rtbTarget.ReadOnly = true;
            rtbTarget.Size = new System.Drawing.Size(174, 578);
            rtbTarget.TabIndex = 0;
            rtbTarget.Text = "";
            rtbTarget.WordWrap = false;
            // 
            // lblTgtHeader
            // 
            lblTgtHeader.BackColor = System.Drawing.Color.FromArgb(58, 14, 14);
            lblTgtHeader.Dock = DockStyle.Top;
            lblTgtHeader.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblTgtHeader.ForeColor = System.Drawing.Color.FromArgb(207, 102, 121);
            lblTgtHeader.Location = new System.Drawing.Point(0, 0);
            lblTgtHeader.Name = "lblTgtHeader";
            lblTgtHeader.Size = new System.Drawing.Size(174, 26);
            lblTgtHeader.TabIndex = 1;
            lblTgtHeader.Text = "  Destino";
            lblTgtHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDiffHeader
            // 
            pnlDiffHeader.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            pnlDiffHeader.Controls.Add(lblDiffTitle);
            pnlDiffHeader.Controls.Add(lblDiffStatus);
            pnlDiffHeader.Controls.Add(btnCopySource);
            pnlDiffHeader.Controls.Add(btnCopyTarget);
            pnlDiffHeader.Dock = DockStyle.Top;
            pnlDiffHeader.Location = new System.Drawing.Point(0, 0);
            pnlDiffHeader.Name = "pnlDiffHeader";
            pnlDiffHeader.Size = new System.Drawing.Size(267, 38);
            pnlDiffHeader.TabIndex = 1;
            // 
            // lblDiffTitle
            // 
            lblDiffTitle.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            lblDiffTitle.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            lblDiffTitle.Location = new System.Drawing.Point(8, 9);
            lblDiffTitle.Name = "lblDiffTitle";
            lblDiffTitle.Size = new System.Drawing.Size(450, 20);
            lblDiffTitle.TabIndex = 0;
            lblDiffTitle.Text = "Seleccione un objeto para ver las diferencias";
            // 
            // lblDiffStatus
            // 
            lblDiffStatus.AutoSize = true;
            lblDiffStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblDiffStatus.Location = new System.Drawing.Point(465, 10);
            lblDiffStatus.Name = "lblDiffStatus";
            lblDiffStatus.Size = new System.Drawing.Size(0, 15);
            lblDiffStatus.TabIndex = 1;
            // 
            // btnCopySource
            // 
            btnCopySource.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCopySource.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            btnCopySource.FlatStyle = FlatStyle.Flat;
            btnCopySource.ForeColor = System.Drawing.Color.White;
            btnCopySource.Location = new System.Drawing.Point(14, 0);
            btnCopySource.Name = "btnCopySource";
            btnCopySource.Size = new System.Drawing.Size(120, 24);
            btnCopySource.TabIndex = 2;
            btnCopySource.Text = "📋 Copiar Origen";
            btnCopySource.UseVisualStyleBackColor = false;
            btnCopySource.Visible = false;
            btnCopySource.Click += btnCopySource_Click;
            // 
            // btnCopyTarget
            // 
            btnCopyTarget.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCopyTarget.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            btnCopyTarget.FlatStyle = FlatStyle.Flat;
            btnCopyTarget.ForeColor = System.Drawing.Color.White;
            btnCopyTarget.Location = new System.Drawing.Point(140, 0);
            btnCopyTarget.Name = "btnCopyTarget";
            btnCopyTarget.Size = new System.Drawing.Size(120, 24);
            btnCopyTarget.TabIndex = 3;
            btnCopyTarget.Text = "📋 Copiar Destino";
            btnCopyTarget.UseVisualStyleBackColor = false;
            btnCopyTarget.Visible = false;
            btnCopyTarget.Click += btnCopyTarget_Click;
            // 
            // statusStrip
            // 
            statusStrip.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            statusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatus, progressBar });
            statusStrip.Location = new System.Drawing.Point(0, 838);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new System.Drawing.Size(1400, 22);
            statusStrip.SizingGrip = false;
            statusStrip.TabIndex = 3;
            // 
            // toolStripStatus
            // 
            toolStripStatus.Name = "toolStripStatus";
            toolStripStatus.Size = new System.Drawing.Size(1385, 17);
            toolStripStatus.Spring = true;
            toolStripStatus.Text = "Listo";
            toolStripStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(100, 16);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.Visible = false;
            // 
            // FormComparacion
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            ClientSize = new System.Drawing.Size(1400, 860);
            Controls.Add(splitMain);
            Controls.Add(pnlStats);
            Controls.Add(pnlTop);
            Controls.Add(statusStrip);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            MinimumSize = new System.Drawing.Size(900, 600);
            Name = "FormComparacion";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Comparador BD";
            Load += FormComparacion_Load;
            pnlTop.ResumeLayout(false);
            grpSource.ResumeLayout(false);
            pnlSourceConn.ResumeLayout(false);
            pnlSourceConn.PerformLayout();
            pnlSourceFile.ResumeLayout(false);
            pnlSourceFile.PerformLayout();
            pnlSourceBak.ResumeLayout(false);
            pnlSourceBak.PerformLayout();
            grpTarget.ResumeLayout(false);
            pnlTargetConn.ResumeLayout(false);
            pnlTargetConn.PerformLayout();
            pnlTargetFile.ResumeLayout(false);
            pnlTargetFile.PerformLayout();
            pnlTargetBak.ResumeLayout(false);
            pnlTargetBak.PerformLayout();
            pnlStats.ResumeLayout(false);
            pnlStats.PerformLayout();
            splitMain.Panel1.ResumeLayout(false);
            splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitMain).EndInit();
            splitMain.ResumeLayout(false);
            pnlRight.ResumeLayout(false);
            splitDiff.Panel1.ResumeLayout(false);
            splitDiff.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitDiff).EndInit();
            splitDiff.ResumeLayout(false);
            pnlSrcDiff.ResumeLayout(false);
            pnlTgtDiff.ResumeLayout(false);
            pnlDiffHeader.ResumeLayout(false);
            pnlDiffHeader.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
