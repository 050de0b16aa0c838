using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Infragistics.Win.Misc;

namespace DynoScan
{
	/// <summary>
	/// Lists the product keys stored in the registry (the program's own key under MainForm's
	/// GUID and one key per vehicle make) and lets the user enter a make's key through
	/// ProductKey. The static members read the stored keys and check a make's key.
	/// </summary>
	public class ProductRegistrationKeys : System.Windows.Forms.Form
	{
		/// <summary>
		/// Registry value names of the makes' keys, in the order ProductKey tries them.
		/// </summary>
		private static readonly string[] makes = {
			Constants.ToyotaRegistryKey, Constants.GmRegistryKey, Constants.NissanRegistryKey,
			Constants.HondaRegistryKey, Constants.FordRegistryKey, Constants.MazdaRegistryKey };

		private DynoScan.DsUltraGrid ultraGrid1;
		private Infragistics.Win.Misc.UltraButton addKey;
		private Infragistics.Win.Misc.UltraButton ok;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ProductRegistrationKeys()
		{
			InitializeComponent();

			Text = DynoScanStrings.Strings.GetString("IDS_PRODUCT_REGISTRATION_KEYS");
			addKey.Text = DynoScanStrings.Strings.GetString("IDS_ENTER_PRODUCT_KEY") + "...";
			ok.Text = DynoScanStrings.Strings.GetString("IDS_OK");

			DataTable table = new DataTable("Keys");
			table.Columns.Add(DynoScanStrings.Strings.GetString("IDS_TYPE"), typeof(string));
			table.Columns.Add(DynoScanStrings.Strings.GetString("IDS_PRODUCT_KEY"), typeof(string));
			ultraGrid1.DataSource = table;
			ListKeys();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ultraGrid1 = new DynoScan.DsUltraGrid();
			this.addKey = new Infragistics.Win.Misc.UltraButton();
			this.ok = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraGrid1
			// 
			this.ultraGrid1.Location = new System.Drawing.Point(16, 16);
			this.ultraGrid1.Name = "ultraGrid1";
			this.ultraGrid1.Size = new System.Drawing.Size(400, 176);
			this.ultraGrid1.TabIndex = 0;
			// 
			// addKey
			// 
			this.addKey.Location = new System.Drawing.Point(16, 208);
			this.addKey.Name = "addKey";
			this.addKey.Size = new System.Drawing.Size(160, 23);
			this.addKey.TabIndex = 1;
			this.addKey.Text = "Enter Product Key...";
			this.addKey.Click += new System.EventHandler(this.addKey_Click);
			// 
			// ok
			// 
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(341, 208);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 2;
			this.ok.Text = "OK";
			// 
			// ProductRegistrationKeys
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ok;
			this.ClientSize = new System.Drawing.Size(432, 246);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.addKey);
			this.Controls.Add(this.ultraGrid1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProductRegistrationKeys";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Product Registration Keys";
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The key stored under valueName (a type's GUID string or a make's name), or null when
		/// none is stored or the registry cannot be read.
		/// </summary>
		public static string GetProductKey(string valueName)
		{
			try
			{
				using (RegistryKey keys = Registry.LocalMachine.OpenSubKey(Constants.ProductKeyRegistryLocation))
				{
					if (keys == null)
					{
						return null;
					}
					return keys.GetValue(valueName) as string;
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// True when a key is stored for make and the licence check accepts it for that make,
		/// with the program's own key as the customer ID, as ProductKey checked it when storing.
		/// </summary>
		public static bool KeyValid(string make)
		{
			string customId = GetProductKey(typeof(MainForm).GUID.ToString());
			string productKey = GetProductKey(make);
			if (customId == null || productKey == null || productKey.Length != 20)
			{
				return false;
			}

			ushort minorVersion = 0, majorVersion = 0;
			DynoScanCommon.LorraliaLicense license = new DynoScanCommon.LorraliaLicense();
			switch (make)
			{
				case Constants.ToyotaRegistryKey:
					return license.ValidateProductKeyToyota(productKey, customId, ref minorVersion, ref majorVersion);
				case Constants.GmRegistryKey:
					return license.ValidateProductKeyGm(productKey, customId, ref minorVersion, ref majorVersion);
				case Constants.NissanRegistryKey:
					return license.ValidateProductKeyNissan(productKey, customId, ref minorVersion, ref majorVersion);
				case Constants.HondaRegistryKey:
					return license.ValidateProductKeyHonda(productKey, customId, ref minorVersion, ref majorVersion);
				case Constants.FordRegistryKey:
					return license.ValidateProductKeyFord(productKey, customId, ref minorVersion, ref majorVersion);
				case Constants.MazdaRegistryKey:
					return license.ValidateProductKeyMazda(productKey, customId, ref minorVersion, ref majorVersion);
			}
			return false;
		}

		/// <summary>
		/// Fills the list with every stored key, the program's own first.
		/// </summary>
		private void ListKeys()
		{
			DataTable table = (DataTable)ultraGrid1.DataSource;
			table.Rows.Clear();

			string key = GetProductKey(typeof(MainForm).GUID.ToString());
			if (key != null)
			{
				table.Rows.Add(new object[] { Constants.ApplicationName, key });
			}
			foreach (string make in makes)
			{
				key = GetProductKey(make);
				if (key != null)
				{
					table.Rows.Add(new object[] { make, key });
				}
			}
		}

		private void addKey_Click(object sender, System.EventArgs e)
		{
			using (ProductKey productKey = new ProductKey())
				productKey.ShowDialog(this);
			ListKeys();
		}
	}
}
