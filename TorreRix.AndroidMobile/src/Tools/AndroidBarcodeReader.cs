namespace TorreRix.AndroidMobile.Tools
{
	using System;
	using System.Text;

	using Android.Content;
	using Android.Runtime;

	using TorreRix.Engine;
	using TorreRix.Engine.Core.ExtensionMethods;
	using TorreRix.Engine.Forms;

	/// <summary>
	/// Barcode reader.
	/// </summary>
	public static class AndroidBarcodeReader
	{
		/// <summary>
		/// WTK C70, C75 and C77 Intent filter.
		/// </summary>
		private const string WtkIntentAction = "com.scanner.broadcast";

		/// <summary>
		/// WTK C70, C75 and C77 Intent extra.
		/// </summary>
		private const string WtkIntentDataStringExtra = "data";

		/// <summary>
		/// Urovo DT50 Intent filter.
		/// </summary>
		private const string UrovoIntentAction = "android.intent.ACTION_DECODE_DATA";

		/// <summary>
		/// Urovo DT50 Intent extra.
		/// </summary>
		private const string UrovoIntentDataStringExtra = "barcode_string";

		/// <summary>
		/// Raptor Intent filter.
		/// </summary>
		private const string RaptorIntentAction = "android.intent.ACTION_DECODE_DATA";

		/// <summary>
		/// Raptor Intent extra.
		/// </summary>
		private const string RaptorIntentDataStringExtra = "barcode_string";

		/// <summary>
		/// M3 Mobile SmartScan Intent filter.
		/// </summary>
		private const string M3MobileIntentAction = "com.android.server.scannerservice.broadcast";

		/// <summary>
		/// M3 Mobile SmartScan Intent extra.
		/// </summary>
		private const string M3MobileIntentDataStringExtra = "m3scannerdata";

		/// <summary>
		/// Honeywell EDA50K Intent filter.
		/// </summary>
		private const string HoneywellIntentAction = "dmwscan";

		/// <summary>
		/// Honeywell EDA50K Intent extra.
		/// </summary>
		private const string HoneywellIntentDataStringExtra = "data";

		/// <summary>
		/// Motorola Solutions Intent filter.
		/// </summary>
		private const string MotorolaSolutionsIntentAction = "dmwscan";

		/// <summary>
		/// Motorola Solutions Intent extra.
		/// </summary>
		private const string MotorolaSolutionsIntentDataStringExtra = "com.motorolasolutions.emdk.datawedge.data_string";

		/// <summary>
		/// CypherLab Intent filter.
		/// </summary>
		private const string CypherLabIntentAction = "com.cipherlab.barcodebaseapi.PASS_DATA_2_APP";

		/// <summary>
		/// CypherLab Intent extra.
		/// </summary>
		private const string CypherLabIntentDataStringExtra = "Decoder_Data";

		/// <summary>
		/// Unitech Intent filter.
		/// </summary>
		private const string UnitechIntentAction = "unitech.scanservice.data";

		/// <summary>
		/// Unitech Intent extra.
		/// </summary>
		private const string UnitechIntentDataStringExtra = "text";

		/// <summary>
		/// Bluebird Intent filter.
		/// </summary>
		private const string BluebirdIntentReadAction = "kr.co.bluebird.android.bbapi.action.BARCODE_CALLBACK_DECODING_DATA";

		/// <summary>
		/// Bluebird Intent filter.
		/// </summary>
		private const string BluebirdIntentOpenAction = "kr.co.bluebird.android.bbapi.action.BARCODE_OPEN";

		/// <summary>
		/// Bluebird Intent filter.
		/// </summary>
		private const string BluebirdIntentCloseAction = "kr.co.bluebird.android.bbapi.action.BARCODE_CLOSE";

		/// <summary>
		/// Bluebird intent data extra.
		/// </summary>
		private const string BluebirdIntentDataByteArrayExtra = "EXTRA_BARCODE_DECODING_DATA";

		/// <summary>
		/// Bluebird Intent int data 3.
		/// </summary>
		private const string BluebirdExtraIntData3 = "EXTRA_INT_DATA3";

		/// <summary>
		/// Bluebird barcode opening int.
		/// </summary>
		private const int BluebirdSeqBarcodeOpen = 100;

		/// <summary>
		/// Bluebird barcode closing int.
		/// </summary>
		private const int BluebirdSeqBarcodeClose = 200;

		/// <summary>
		/// Indicates to the outer system if the scanBarcodeUsingCamera method will be usable.
		/// </summary>
		internal static bool scanBarcodeUsingCameraAvailable;

		/// <summary>
		/// Set to true if a well known embedded barcode scanner is available.
		/// </summary>
		internal static bool hasWellKnownEmbeddedBarcodeScanner;

		/// <summary>
		/// The intent filter.
		/// </summary>
		private static IntentFilter filter;

		/// <summary>
		/// The barcode receiver. This is the native barcode scanner delegate.
		/// </summary>
		private static GenericBarcodeReader barcodeReceiver;

		/// <summary>
		/// Initialize ZXing.
		/// </summary>
		internal static void InitZXing()
		{
			try
			{
				ZXing.Mobile.MobileBarcodeScanner.Initialize(AndroidContext.Instance.MainActivity.Application);
				scanBarcodeUsingCameraAvailable = true;
			}
			catch (Exception ex)
			{
				LoggingTools.LogError("AndroidBarcodeReader::InitZXing()", ex, true);
			}
		}

		/// <summary>
		/// Destroy ZXing.
		/// </summary>
		internal static void DestroyZXing()
		{
			try
			{
				if (scanBarcodeUsingCameraAvailable)
				{
					ZXing.Mobile.MobileBarcodeScanner.Uninitialize(AndroidContext.Instance.MainActivity.Application);
					scanBarcodeUsingCameraAvailable = false;
				}
			}
			catch (Exception ex)
			{
				LoggingTools.LogError("AndroidBarcodeReader::DestroyZXing()", ex, true);
			}
		}

		/// <summary>
		/// Create barcode scanner.
		///
		/// Try to figure out which device we are running on to make smart decisions.
		/// </summary>
		internal static void CreateBarcodeReader(bool onlyCameraScanner = false)
		{
			try
			{
				if (WorkflowEngine.PlatformSpecific == null) // The value=null must be tested.
				{
					return;
				}

				if (onlyCameraScanner && WorkflowEngine.PlatformSpecific.HasCamera())
				{
					InitZXing();
					return;
				}

				var terminalType = WorkflowEngine.PlatformSpecific.GetTerminalType().SafeToUpper();
				switch (terminalType)
				{
					// https://www.urovo.com/products/dt50/
					case "DT50":
						if (!onlyCameraScanner)
						{
							CreateUrovoBarcodeReader();
							hasWellKnownEmbeddedBarcodeScanner = true;
						}

						break;

					// http://industry.honeywellprocess.com/Advanced-Modular-Industrial-Default/Advanced-Industrial-Default/Data-Sheets_iHYG1GbVb
					// http://dms.vxi.com/dms/VEH_Vocollect/PrivateDocuments/Datasheets/AHHS_VF50_2017.pdf
					// http://honeywell.scene7.com/is/content/Honeywell/Honeywell_Industrial/products/productDetailsPods/ci50/AHHS_VF50_2017_APAC
					case "VF550":
						if (!onlyCameraScanner)
						{
							CreateBluebirdBarcodeReader();
							hasWellKnownEmbeddedBarcodeScanner = true;
						}

						break;

					// http://www.wtkelectronics.com/
					// http://www.wtkinnovation.eu/
					case "C70":
						if (!onlyCameraScanner)
						{
							CreateWtkBarcodeReader();
							hasWellKnownEmbeddedBarcodeScanner = true;
						}

						break;

					// http://www.m3mobile.de/we-have-innovated-once-more/
					case "MSM8953_64":
					case "M3-SL10":
						if (!onlyCameraScanner)
						{
							CreateM3MobileBarcodeReader();
							hasWellKnownEmbeddedBarcodeScanner = true;
						}

						break;

					// http://www.cipherlab.com.cn/en/product_detail.php?catid=350
					case "MERCURYGMS":
					case "MERCURY":
					case "RS31":
					case "SR6755_65U_M":
					case "RS30":
					case "RK95":
					case "RK25":
					case "RS35":
					case "RS50":
					case "RS51":
					case "RS51_HS":
					case "CP60":
						if (!onlyCameraScanner)
						{
							CreateCypherLabBarcodeReader();
							hasWellKnownEmbeddedBarcodeScanner = true;
						}

						break;

					// http://www.motorolasolutions.com/en_us/products/mobile-computers/touch-computers.html
					case "TC20RD":
					case "TC20RT":
					case "TC20KB":
					case "MC32":
					case "TC56":
					case "TC55":
					case "TC51":
					case "TC52":
					case "TC26":
					case "TC51HC":
					case "MC33C":
					case "MC33":
					case "TC55CH":
					case "TC20":
					case "TC21":
					case "TC25":
					case "TC25FM":
						if (!onlyCameraScanner)
						{
							CreateMotorolaSolutionsBarcodeReader();
							hasWellKnownEmbeddedBarcodeScanner = true;
						}

						break;

					// http://www.unitechscan.com/products
					// http://www.unire.com/Products-0000196.html
					case "UBX EA600":
					case "MSM8916_32":
						if (!onlyCameraScanner)
						{
							CreateUnitechBarcodeReader();
							hasWellKnownEmbeddedBarcodeScanner = true;
						}

						break;

					// https://www.honeywellaidc.com/products/mobile-computers/eda50k-series
					case "EDA51-1":
					case "EDA51-0":
					case "EDA51":
						if (!onlyCameraScanner)
						{
							CreateHoneywellBarcodeReader();
							hasWellKnownEmbeddedBarcodeScanner = true;
						}

						break;
					default:
						// Try to see if the device has a camera on the back
						if (WorkflowEngine.PlatformSpecific.HasCamera())
						{
							InitZXing();
						}

						if (!onlyCameraScanner)
						{
							TryCreateBarcodeReaderFromTerminalName(terminalType);
						}

						break;
				}
			}
			catch (Exception ex)
			{
				LoggingTools.LogError("AndroidBarcodeReader::CreateBarcodeReader()", ex, true);
			}
		}

		/// <summary>
		/// Try to create the barcode reader from the terminal name.
		/// </summary>
		/// <param name="terminalType">Terminal type.</param>
		private static void TryCreateBarcodeReaderFromTerminalName(string terminalType)
		{
			var terminalName = WorkflowEngine.PlatformSpecific.GetTerminalName().SafeToUpper();

			if (terminalName.SafeContains("WTK HANDHELD"))
			{
				WorkflowEngine.PlatformSpecific.LogInfo(null, $"[AndroidBarcodeReader] We assume that this device use the WTK API: {terminalType} ({terminalName})");
				CreateWtkBarcodeReader();
			}
			else if (terminalName.SafeContains("HONEYWELL"))
			{
				WorkflowEngine.PlatformSpecific.LogInfo(null, $"[AndroidBarcodeReader] We assume that this device use the Honeywell API: {terminalType} ({terminalName})");
				CreateHoneywellBarcodeReader();
			}
			else if (terminalName.SafeContains("CIPHERLAB") ||
				terminalName.SafeContains("MOBIWIRE RS"))
			{
				WorkflowEngine.PlatformSpecific.LogInfo(null, $"[AndroidBarcodeReader] We assume that this device use the CypherLab API: {terminalType} ({terminalName})");
				CreateCypherLabBarcodeReader();
			}
			else if (
				terminalName.SafeContains("MOTOROLA") ||
				terminalName.SafeContains("ZEBRA") ||
				terminalName.SafeContains("SYMBOL") ||
				terminalName.SafeContains("PSION"))
			{
				if (terminalType.SafeContains("OSPREY_U2"))
				{
					// The Motorola MOBIWIRE RS OSPREY_U2 is declared on Symbol but use the CypherLab SDK.
					return;
				}

				WorkflowEngine.PlatformSpecific.LogInfo(null, $"[AndroidBarcodeReader] We assume that this device use the Motorola Solutions API: {terminalType} ({terminalName})");
				CreateMotorolaSolutionsBarcodeReader();
			}
			if (terminalName.SafeContains("UNITECH") ||
				terminalName.SafeContains("UBX EA"))
			{
				WorkflowEngine.PlatformSpecific.LogInfo(null, $"[AndroidBarcodeReader] We assume that this device use the Unitech API: {terminalType} ({terminalName})");
				CreateUnitechBarcodeReader();
			}
			if (terminalName.SafeContains("M3MOBILE") ||
				terminalName.SafeContains("M3 MOBILE") ||
				terminalName.SafeContains("EMDOOR"))
			{
				WorkflowEngine.PlatformSpecific.LogInfo(null, $"[AndroidBarcodeReader] We assume that this device use the M3 Mobile API: {terminalType} ({terminalName})");
				CreateM3MobileBarcodeReader();
			}
			if (terminalName.SafeContains("RAPTOR"))
			{
				WorkflowEngine.PlatformSpecific.LogInfo(null, $"[AndroidBarcodeReader] We assume that this device use the Raptor Mobile API: {terminalType} ({terminalName})");
				CreateRaptorBarcodeReader();
			}
			if (terminalName.SafeContains("BLUEBIRD"))
			{
				WorkflowEngine.PlatformSpecific.LogInfo(null, $"[AndroidBarcodeReader] We assume that this device use the Bluebird API: {terminalType} ({terminalName})");
				CreateBluebirdBarcodeReader();
			}
		}

		/// <summary>
		/// Create barcode reader for Bluebird Technology.
		/// </summary>
		private static void CreateBluebirdBarcodeReader()
		{
			filter = new IntentFilter(BluebirdIntentReadAction);
			barcodeReceiver = new GenericBarcodeReader(
				BluebirdIntentDataByteArrayExtra,
				true, () =>
				{
					// close broadcast
					var intent = new Intent(BluebirdIntentCloseAction);
					intent.PutExtra(BluebirdExtraIntData3, BluebirdSeqBarcodeClose);
					AndroidContext.Instance.MainActivity.SendBroadcast(intent);
				});
			AndroidContext.Instance.MainActivity.RegisterReceiver(barcodeReceiver, filter);

			// open broadcast
			var intentOpen = new Intent(BluebirdIntentOpenAction);
			intentOpen.PutExtra(BluebirdExtraIntData3, BluebirdSeqBarcodeOpen);
			AndroidContext.Instance.MainActivity.SendBroadcast(intentOpen);
		}

		/// <summary>
		/// Create barcode reader for WTK technology.
		/// </summary>
		private static void CreateWtkBarcodeReader()
		{
			filter = new IntentFilter(WtkIntentAction);
			barcodeReceiver = new GenericBarcodeReader(WtkIntentDataStringExtra, false);
			AndroidContext.Instance.MainActivity.RegisterReceiver(barcodeReceiver, filter);
		}

		/// <summary>
		/// Create barcode reader for Urovo technology.
		/// </summary>
		private static void CreateUrovoBarcodeReader()
		{
			filter = new IntentFilter(UrovoIntentAction);
			barcodeReceiver = new GenericBarcodeReader(UrovoIntentDataStringExtra, false);
			AndroidContext.Instance.MainActivity.RegisterReceiver(barcodeReceiver, filter);
		}

		/// <summary>
		/// Create barcode reader for Raptor technology.
		/// </summary>
		private static void CreateRaptorBarcodeReader()
		{
			filter = new IntentFilter(RaptorIntentAction);
			barcodeReceiver = new GenericBarcodeReader(RaptorIntentDataStringExtra, false);
			AndroidContext.Instance.MainActivity.RegisterReceiver(barcodeReceiver, filter);
		}

		/// <summary>
		/// Create barcode reader for M3 Mobile technology.
		/// </summary>
		private static void CreateM3MobileBarcodeReader()
		{
			filter = new IntentFilter(M3MobileIntentAction);
			barcodeReceiver = new GenericBarcodeReader(M3MobileIntentDataStringExtra, false);
			AndroidContext.Instance.MainActivity.RegisterReceiver(barcodeReceiver, filter);
		}

		/// <summary>
		/// Create barcode reader for Honeywell technology.
		/// </summary>
		private static void CreateHoneywellBarcodeReader()
		{
			filter = new IntentFilter(HoneywellIntentAction);
			barcodeReceiver = new GenericBarcodeReader(HoneywellIntentDataStringExtra, false);
			AndroidContext.Instance.MainActivity.RegisterReceiver(barcodeReceiver, filter);
		}

		/// <summary>
		/// Create barcode reader for Motorola Solutions technology.
		/// </summary>
		private static void CreateMotorolaSolutionsBarcodeReader()
		{
			filter = new IntentFilter(MotorolaSolutionsIntentAction);
			barcodeReceiver = new GenericBarcodeReader(MotorolaSolutionsIntentDataStringExtra, false);
			AndroidContext.Instance.MainActivity.RegisterReceiver(barcodeReceiver, filter);
		}

		/// <summary>
		/// Create barcode reader for CypherLab technology.
		/// </summary>
		private static void CreateCypherLabBarcodeReader()
		{
			filter = new IntentFilter(CypherLabIntentAction);
			barcodeReceiver = new GenericBarcodeReader(CypherLabIntentDataStringExtra, false);
			AndroidContext.Instance.MainActivity.RegisterReceiver(barcodeReceiver, filter);
		}

		/// <summary>
		/// Create barcode reader for Unitech technology.
		/// </summary>
		private static void CreateUnitechBarcodeReader()
		{
			filter = new IntentFilter(UnitechIntentAction);
			barcodeReceiver = new GenericBarcodeReader(UnitechIntentDataStringExtra, false);
			AndroidContext.Instance.MainActivity.RegisterReceiver(barcodeReceiver, filter);
		}

		/// <summary>
		/// Destroy the barcode reader.
		/// </summary>
		internal static void DestroyBarcodeReader()
		{
			if (barcodeReceiver != null)
			{
				barcodeReceiver.BeforeUnregister();
				AndroidContext.Instance.MainActivity.UnregisterReceiver(barcodeReceiver);
				barcodeReceiver = null;
			}
		}

		/// <summary>
		/// Generic barcode reader.
		/// </summary>
		private class GenericBarcodeReader : BroadcastReceiver
		{
			/// <summary>
			/// The intent extra data.
			/// </summary>
			private readonly string intentDataExtra;

			/// <summary>
			/// Indicates this receiver use a byte array scan instead of a string scan.
			/// </summary>
			private readonly bool readAsByteArray;

			/// <summary>
			/// Callback called on barcode receiver destroy.
			/// </summary>
			private readonly Action onDestroyCallback;

			/// <summary>
			/// Initializes a new instance of the <see cref="GenericBarcodeReader"/> class.
			/// </summary>
#pragma warning disable CS0108
#pragma warning disable SA1201
			public GenericBarcodeReader()
#pragma warning restore CS0108
#pragma warning restore SA1201
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="GenericBarcodeReader"/> class.
			/// Constructor called from JNI generated code.
			/// </summary>
			/// <param name="javaReference">Java reference.</param>
			/// <param name="transfer">Transfer ownership.</param>
			public GenericBarcodeReader(IntPtr javaReference, JniHandleOwnership transfer)
				: base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="GenericBarcodeReader"/> class.
			/// </summary>
			/// <param name="intentExtraKey">Intent extra key containing the barcode value.</param>
			/// <param name="readByteArray">Indicates if value got from intent extra should be read as byte array.</param>
			/// <param name="onDestroy">On destroy callback.</param>
			public GenericBarcodeReader(string intentExtraKey, bool readByteArray, Action onDestroy = null)
			{
				if (string.IsNullOrEmpty(intentExtraKey))
				{
					throw new ArgumentNullException(nameof(intentExtraKey));
				}

				this.intentDataExtra = intentExtraKey;
				this.readAsByteArray = readByteArray;
				this.onDestroyCallback = onDestroy;
			}

			/// <summary>
			/// Called before the barcode receiver is unregistered.
			/// </summary>
			public void BeforeUnregister()
			{
				try
				{
					this.onDestroyCallback?.Invoke();
				}
				catch (Exception ex)
				{
					LoggingTools.LogError("GenericBarcodeReader::BeforeUnregister() failed", ex, false);
				}
			}

			/// <summary>
			/// Handle the intent.
			/// </summary>
			/// <param name="context">Context.</param>
			/// <param name="intent">Intent.</param>
			public override void OnReceive(Context context, Intent intent)
			{
				try
				{
					if (!WorkflowManager.IsRunning)
					{
						return;
					}

					var currentForm = WorkflowManager.CurrentEngine.ScreenController.CurrentScreen.Form;
					if (currentForm == null)
					{
						LoggingTools.LogError("GenericBarcodeReader::OnReceive() currentForm is null", false);
						WorkflowEngine.PlatformSpecific.PlayInvalidSound(WorkflowManager.CurrentEngine.CreateWorkflowContext());
						return;
					}

					var barcodeValue = string.Empty;
					if (this.readAsByteArray)
					{
						var barcode_array = intent.GetByteArrayExtra(this.intentDataExtra);
						if (barcode_array != null)
						{
							barcodeValue = Encoding.UTF8.GetString(barcode_array, 0, barcode_array.Length);
						}
					}
					else
					{
						barcodeValue = intent.GetStringExtra(this.intentDataExtra);
					}

					if (string.IsNullOrWhiteSpace(barcodeValue))
					{
						return;
					}

					var safeBarcodeCopy = barcodeValue;

					MiscTools.RunTask(() =>
					{
						currentForm.ScanHandling(safeBarcodeCopy);
					}, "Scan");
				}
				catch (Exception ex)
				{
					LoggingTools.LogError("GenericBarcodeReader::OnReceive()", ex, true);
				}
			}
		}
	}
}
