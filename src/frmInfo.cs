/*
 * Builds a fixed-size info dialog: the banner shows the running version, a read-only box shows the
 * license, the link label opens its own text, and OK closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ReCell {
public class frmInfo : System.Windows.Forms.Form {

	private System.Windows.Forms.TextBox txtlicense;
	private System.Windows.Forms.LinkLabel llaWWW;
	private System.Windows.Forms.Label lblBanner;
	private System.Windows.Forms.Button butOK;

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	public frmInfo() {
		InitializeComponent();
		
		// The designer text ends with "Version: ", so this completes the banner.
		lblBanner.Text += Application.ProductVersion;

		// One link spans the whole label and carries the label text as its data.
		llaWWW.Links.Add(0, llaWWW.Text.Length, llaWWW.Text);
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing ) {
		if( disposing && components != null )
		components.Dispose();
		base.Dispose( disposing );
	}

	private void InitializeComponent() {
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmInfo));
		this.txtlicense = new System.Windows.Forms.TextBox();
		this.butOK = new System.Windows.Forms.Button();
		this.llaWWW = new System.Windows.Forms.LinkLabel();
		this.lblBanner = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// txtlicense
		// 
		this.txtlicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.txtlicense.Location = new System.Drawing.Point(10, 90);
		this.txtlicense.Multiline = true;
		this.txtlicense.Name = "txtlicense";
		this.txtlicense.ReadOnly = true;
		this.txtlicense.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.txtlicense.Size = new System.Drawing.Size(497, 150);
		this.txtlicense.TabIndex = 2;
		this.txtlicense.Text = "ReCell 1.0\r\nCopyright (C) 2002 M. Sample\r\nAll Rights Reserved\r\n(10-11-02)\r\n\r\n\r\n*" +
			"** RECELL STANDARD LICENSE ***\r\n\r\nThis license applies to the standard-licensed ver" +
			"sion of ReCell.\r\nIf you have an evaluation version of ReCell, see the section below " +
			"titled ReCell Evaluation License.\r\n\r\nRECELL LICENSE\r\n(STANDARD VERSION)\r\n\r\nYOUR AGREEM" +
			"ENT TO THIS LICENSE\r\n\r\nYou should carefully read the following terms and conditions b" +
			"efore using, installing or distributing ReCell 1.0 (\"ReCell\"). Unless you have a diff" +
			"erent license agreement signed by the author your use, distribution, or installatio" +
			"n of ReCell indicates your acceptance of this agreement (\"License\").\r\n\r\nIf you do no" +
			"t agree to all of the terms and conditions of this License, then do not copy, insta" +
			"ll, distribute or use any copy of ReCell with which this License is included.\r\n\r\nThe" +
			" terms and conditions of this License describe the permitted use and user of each l" +
			"icensed copy of ReCell (\"Licensed Copy\").\r\n\r\nSCOPE OF LICENSE\r\n\r\nEach Licensed Copy " +
			"of ReCell may either be used by a single person who uses the software personally on" +
			" one or more computers, or installed on a single workstation used nonsimultaneously" +
			" by multiple people, but not both. This is not a concurrent use license.\r\n\r\nEach Lice" +
			"nsed Copy may be accessed through a network, provided that you have purchased right" +
			"s to use a Licensed Copy for each workstation that will access ReCell through the n" +
			"etwork. For instance, if 8 different workstations will access ReCell on the network" +
			", you must purchase rights to use 8 Licensed Copies of ReCell, regardless of whethe" +
			"r the 8 workstations will access ReCell at different times or concurrently.\r\n\r\nAll rig" +
			"hts of any kind in ReCell which are not expressly granted in this License are entir" +
			"ely and exclusively reserved to and by the author. You may not rent, lease, modify," +
			" translate, reverse engineer, decompile, disassemble, or create derivative works ba" +
			"sed on, ReCell, nor permit anyone else to do so. You may not make access to ReCell a" +
			"vailable to others in connection with a service bureau, application service provide" +
			"r, or similar business, nor permit anyone else to do so.\r\n\r\nWARRANTY DISCLAIMERS AND LIABI" +
			"LITY LIMITATIONS\r\n\r\nRECELL, AND ANY AND ALL ACCOMPANYING SOFTWARE, FILES, DATA AND MATERI" +
			"ALS, ARE DISTRIBUTED AND PROVIDED \"AS IS\" AND WITH NO WARRANTIES OF ANY KIND, WHETHER EX" +
			"PRESS OR IMPLIED.\r\nYou acknowledge that good data processing procedure dictates that an" +
			"y program, including ReCell, must be thoroughly tested with non-critical data befor" +
			"e there is any reliance on it, and you hereby assume the entire risk of all use of " +
			"the copies of ReCell covered by this License.\r\nTHIS DISCLAIMER OF WARRANTY CONSTITUTES " +
			"AN ESSENTIAL PART OF THIS LICENSE.\r\n\r\nANY LIABILITY OF THE AUTHOR WILL BE LIMITED EXCLUSI" +
			"VELY TO REFUND OF PURCHASE PRICE. IN ADDITION, IN NO EVENT SHALL THE AUTHOR, OR ITS" +
			" PRINCIPALS, SHAREHOLDERS, OFFICERS, EMPLOYEES, AFFILIATES, CONTRACTORS, SUBSIDIARIE" +
			"S, OR PARENT ORGANIZATIONS, BE LIABLE FOR ANY INDIRECT, INCIDENTAL, CONSEQUENTIAL, O" +
			"R PUNITIVE DAMAGES WHATSOEVER RELATING TO THE USE OF RECELL, OR TO YOUR RELATIONSHI" +
			"P WITH THE AUTHOR.\r\n\r\nIN ADDITION, IN NO EVENT DOES THE AUTHOR AUTHORIZE YOU OR ANYONE EL" +
			"SE TO USE RECELL IN APPLICATIONS OR SYSTEMS WHERE RECELL'S FAILURE TO PERFORM CAN REASO" +
			"NABLY BE EXPECTED TO RESULT IN A SIGNIFICANT PHYSICAL INJURY, OR IN LOSS OF LIFE. AN" +
			"Y SUCH USE IS ENTIRELY AT YOUR OWN RISK, AND YOU AGREE TO HOLD THE AUTHOR HARMLESS F" +
			"ROM ANY AND ALL CLAIMS OR LOSSES RELATING TO SUCH UNAUTHORIZED USE.\r\n\r\nGENERAL\r\n\r\nThis" +
			" License is the complete statement of the agreement between the parties on the subj" +
			"ect matter, and merges and supersedes all other or prior understandings, purchase o" +
			"rders, agreements and arrangements. \r\n\r\n\r\n\r\n*** RECELL EVALUATION LICENSE ***\r\n\r\nThis" +
			" license applies to the evaluation version of ReCell.\r\nIf you do not have an evalua" +
			"tion version of ReCell, see the section above titled ReCell Standard License.\r\n\r\nRECE" +
			"LL LICENSE\r\n(EVALUATION VERSION)\r\n\r\nYOUR AGREEMENT TO THIS LICENSE\r\n\r\nBy using, copying, " +
			"transmitting, distributing or installing ReCell 1.0 (\"ReCell\"), you agree to all of" +
			" the terms of this agreement (\"License\").\r\n\r\nPlease read the license terms below. If " +
			"you do not agree to all of the terms of this License, then do not use, copy, transm" +
			"it, distribute, or install ReCell.\r\n\r\nSCOPE OF LICENSE\r\n\r\nThis is not free software. " +
			"Subject to the terms below, you are hereby licensed by the author to use one copy o" +
			"f ReCell, on one (1) computer or workstation, for evaluation purposes without charg" +
			"e for a period of 21 days. If you use ReCell after the 21 day evaluation period a r" +
			"egistration fee of US$5 is required (see www.recellhome.example/recell/register.html f" +
			"or details). Unregistered use of ReCell after the 21-day evaluation period is in vio" +
			"lation of U.S. and international copyright laws.\r\n\r\nYou may, without making any payme" +
			"nt to the author:\r\n\r\na) give exact copies of this evaluation version of ReCell perso" +
			"nally to anyone, except for the purpose of extending their 21 day evaluation period" +
			";\r\n\r\nb) distribute exact copies of this evaluation version of ReCell, if done exclusi" +
			"vely through electronic channels;\r\n\r\nand\r\n\r\nc) make as many exact copies of this evalu" +
			"ation version of ReCell as you wish, for purposes of distribution as described in (" +
			"a) and (b) above.\r\n\r\nYOU ARE SPECIFICALLY PROHIBITED FROM CHARGING, OR REQUESTING DONATIO" +
			"NS, FOR ANY COPIES, HOWEVER MADE, AND FROM DISTRIBUTING SUCH COPIES WITH OTHER PRODU" +
			"CTS OF ANY KIND, COMMERCIAL OR OTHERWISE, WITHOUT PRIOR WRITTEN PERMISSION FROM THE " +
			"AUTHOR. THE AUTHOR RESERVES THE RIGHT TO REVOKE THE ABOVE DISTRIBUTION RIGHTS AT ANY" +
			" TIME, FOR ANY OR NO REASON.\r\n\r\nAll rights of any kind in ReCell which are not express" +
			"ly granted in this License are entirely and exclusively reserved to and by the auth" +
			"or. You may not rent, lease, modify, translate, reverse engineer, decompile, disass" +
			"emble, or create derivative works based on, ReCell, nor permit anyone else to do so." +
			" You may not make access to ReCell available to others in connection with a service" +
			" bureau, application service provider, or similar business, nor permit anyone else " +
			"to do so.\r\n\r\nWARRANTY DISCLAIMERS AND LIABILITY LIMITATIONS\r\n\r\nRECELL, AND ANY AND ALL " +
			"ACCOMPANYING SOFTWARE, FILES, DATA AND MATERIALS, ARE DISTRIBUTED AND PROVIDED \"AS IS" +
			"\" AND WITH NO WARRANTIES OF ANY KIND, WHETHER EXPRESS OR IMPLIED.\r\nYou acknowledge th" +
			"at good data processing procedure dictates that any program, including ReCell, must" +
			" be thoroughly tested with non-critical data before there is any reliance on it, an" +
			"d you hereby assume the entire risk of all use of the copies of ReCell covered by th" +
			"is License.\r\nTHIS DISCLAIMER OF WARRANTY CONSTITUTES AN ESSENTIAL PART OF THIS LICENSE" +
			".\r\n\r\nANY LIABILITY OF THE AUTHOR WILL BE LIMITED EXCLUSIVELY TO REFUND OF PURCHASE PRICE." +
			" IN ADDITION, IN NO EVENT SHALL THE AUTHOR, OR ITS PRINCIPALS, SHAREHOLDERS, OFFICER" +
			"S, EMPLOYEES, AFFILIATES, CONTRACTORS, SUBSIDIARIES, OR PARENT ORGANIZATIONS, BE LIAB" +
			"LE FOR ANY INDIRECT, INCIDENTAL, CONSEQUENTIAL, OR PUNITIVE DAMAGES WHATSOEVER RELATI" +
			"NG TO THE USE OF RECELL, OR TO YOUR RELATIONSHIP WITH THE AUTHOR.\r\n\r\nIN ADDITION, IN NO" +
			" EVENT DOES THE AUTHOR AUTHORIZE YOU OR ANYONE ELSE TO USE RECELL IN APPLICATIONS OR SY" +
			"STEMS WHERE RECELL'S FAILURE TO PERFORM CAN REASONABLY BE EXPECTED TO RESULT IN A SI" +
			"GNIFICANT PHYSICAL INJURY, OR IN LOSS OF LIFE. ANY SUCH USE IS ENTIRELY AT YOUR OWN " +
			"RISK, AND YOU AGREE TO HOLD THE AUTHOR HARMLESS FROM ANY AND ALL CLAIMS OR LOSSES REL" +
			"ATING TO SUCH UNAUTHORIZED USE.\r\n\r\nGENERAL\r\n\r\nThis License is the complete statement" +
			" of the agreement between the parties on the subject matter, and merges and supersed" +
			"es all other or prior understandings, purchase orders, agreements and arrangements.";
		// 
		// butOK
		// 
		this.butOK.Location = new System.Drawing.Point(416, 256);
		this.butOK.Name = "butOK";
		this.butOK.TabIndex = 0;
		this.butOK.Text = "&OK";
		this.butOK.Click += new System.EventHandler(this.butOK_Click);
		// 
		// llaWWW
		// 
		this.llaWWW.Location = new System.Drawing.Point(24, 256);
		this.llaWWW.Name = "llaWWW";
		this.llaWWW.Size = new System.Drawing.Size(168, 24);
		this.llaWWW.TabIndex = 1;
		this.llaWWW.TabStop = true;
		this.llaWWW.Text = "www.recellhome.example/recell";
		this.llaWWW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.llaWWW.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llaWWW_LinkClicked);
		// 
		// lblBanner
		// 
		this.lblBanner.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.lblBanner.Image = ((System.Drawing.Bitmap)(resources.GetObject("lblBanner.Image")));
		this.lblBanner.Location = new System.Drawing.Point(10, 10);
		this.lblBanner.Name = "lblBanner";
		this.lblBanner.Size = new System.Drawing.Size(497, 69);
		this.lblBanner.TabIndex = 3;
		this.lblBanner.Text = "   ReCell\r\n   Version: ";
		this.lblBanner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// frmInfo
		// 
		this.AcceptButton = this.butOK;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(517, 294);
		this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.lblBanner,
																	  this.llaWWW,
																	  this.butOK,
																	  this.txtlicense});
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frmInfo";
		this.ShowInTaskbar = false;
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "ReCell Info";
		this.ResumeLayout(false);

	}

	private void butOK_Click(object sender, System.EventArgs e) {
		this.Close();
	}

	private void llaWWW_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
		// Uses the text stored at construction, so changing the label changes the target.
		System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
	}

}

}
