namespace PhotoFinaleCore
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.IO;
	using System.Net;
	using System.Text;

	/// <summary>
	/// The program's order object for Buy Prints: it loads the dealer's catalogue from the order
	/// service account (NormeroOrderService.OrderService.GetService), holds the PhotoOrder being
	/// built, and submits it: the order XML is posted to
	/// "&lt;order service URL&gt;?op=SubmitOrder&amp;account=.." (the reply is the new order id),
	/// then each photo to "?op=SubmitPhoto&amp;order=..&amp;name=..".
	/// </summary>
	public class OrderService
	{
		/// <summary>
		/// Upload progress; percentComplete runs from 0 to 1. Returning false stops the upload.
		/// </summary>
		public delegate bool UploadStatusEventHandler( float percentComplete, int currentPhoto, int totalPhotos );
		public event UploadStatusEventHandler UploadStatus;

		/// <summary>
		/// Pixels per inch a photo needs for a print of a product's size to be recommended.
		/// </summary>
		private const int MinimumPixelsPerInch = 100;
		private const int ChunkSize = 32768;

		private string account;
		private string url;
		private OrderDealerProfile dealerProfile;
		private PhotoOrder photoOrder = new PhotoOrder();
		private string error = "";

		/// <summary>
		/// Loads the catalogue of the order service account (network).
		/// </summary>
		public OrderService( string account )
		{
			this.account = account;
			NormeroOrderService.OrderService service = new NormeroOrderService.OrderService();
			url = service.Url;
			dealerProfile = OrderDealerProfile.Parse( service.GetService( account ) );
		}

		public OrderDealerProfile DealerProfile
		{
			get { return dealerProfile; }
		}

		public PhotoOrder PhotoOrder
		{
			get { return photoOrder; }
		}

		public string Error
		{
			get { return error; }
			set { error = value; }
		}

		/// <summary>
		/// True when the item's photo has too few pixels for the product's print size.
		/// </summary>
		public bool IsLowResPhoto( PhotoOrderItem item )
		{
			PhotoProduct product = dealerProfile.GetProduct( item.Name );
			if ( item.Photo == null || product == null || product.Width <= 0 || product.Height <= 0 )
			{
				return false;
			}
			return !Fits( item.PhotoWidth, item.PhotoHeight, product );
		}

		/// <summary>
		/// The largest print size (e.g. "8x10") a photo of width x height pixels is recommended
		/// for, or "None".
		/// </summary>
		public string LargestRecommendedPhoto( int width, int height )
		{
			PhotoProduct largest = null;
			foreach ( PhotoProduct product in dealerProfile.PhotoProducts )
			{
				if ( product.Width > 0 && product.Height > 0 && Fits( width, height, product ) )
				{
					if ( largest == null || product.Width * product.Height > largest.Width * largest.Height )
					{
						largest = product;
					}
				}
			}
			if ( largest == null )
			{
				return "None";
			}
			float shortSide = Math.Min( largest.Width, largest.Height );
			float longSide = Math.Max( largest.Width, largest.Height );
			return shortSide.ToString( "0.##" ) + "x" + longSide.ToString( "0.##" );
		}

		private static bool Fits( int width, int height, PhotoProduct product )
		{
			int shortPixels = Math.Min( width, height );
			int longPixels = Math.Max( width, height );
			return shortPixels >= Math.Min( product.Width, product.Height ) * MinimumPixelsPerInch &&
				longPixels >= Math.Max( product.Width, product.Height ) * MinimumPixelsPerInch;
		}

		/// <summary>
		/// Sends the order and then its photos. Blocks until done; on success PhotoOrder.OrderID
		/// holds the order number. Throws on failure; returns without an OrderID when UploadStatus
		/// answers false.
		/// </summary>
		public void SubmitOrder()
		{
			// Each photo is uploaded once, under its file name (made unique within the order).
			Hashtable photoNames = new Hashtable();
			ArrayList photos = new ArrayList();
			Hashtable usedNames = new Hashtable();
			long totalBytes = 0;
			foreach ( PhotoOrderItem item in photoOrder.Items )
			{
				if ( item.Photo == null || photoNames.Contains( item.Photo ) )
				{
					continue;
				}
				string name = Path.GetFileName( item.Photo );
				for ( int n=2; usedNames.Contains( name.ToLower() ); n++ )
				{
					name = Path.GetFileNameWithoutExtension( item.Photo ) + "_" + n + Path.GetExtension( item.Photo );
				}
				usedNames[name.ToLower()] = true;
				photoNames[item.Photo] = name;
				photos.Add( item.Photo );
				totalBytes += new FileInfo( item.Photo ).Length;
			}

			if ( !ReportProgress( 0, 0, photos.Count ) )
			{
				return;
			}
			byte[] orderXml = Encoding.UTF8.GetBytes( photoOrder.ToXml( account, photoNames ) );
			string id = Post( url + "?op=SubmitOrder&account=" + Uri.EscapeDataString( account ), new MemoryStream( orderXml ), orderXml.Length, null ).Trim();
			if ( id == "" )
			{
				throw new ApplicationException( "The order service did not return an order number." );
			}

			long sentBytes = 0;
			for ( int i=0; i<photos.Count; i++ )
			{
				string photo = (string)photos[i];
				using ( FileStream stream = File.OpenRead( photo ) )
				{
					long before = sentBytes;
					ProgressState state = new ProgressState( this, before, totalBytes, i+1, photos.Count );
					Post( url + "?op=SubmitPhoto&order=" + Uri.EscapeDataString( id ) + "&name=" + Uri.EscapeDataString( (string)photoNames[photo] ),
						stream, stream.Length, state );
					if ( state.Stopped )
					{
						return;
					}
					sentBytes += stream.Length;
				}
			}
			if ( !ReportProgress( 1.0f, photos.Count, photos.Count ) )
			{
				return;
			}
			photoOrder.OrderID = id;
		}

		private bool ReportProgress( float percentComplete, int currentPhoto, int totalPhotos )
		{
			if ( UploadStatus != null )
			{
				return UploadStatus( percentComplete, currentPhoto, totalPhotos );
			}
			return true;
		}

		/// <summary>
		/// Reports the progress of one photo's upload as a part of the whole.
		/// </summary>
		private class ProgressState
		{
			private OrderService service;
			private long before, total;
			private int currentPhoto, totalPhotos;
			public bool Stopped = false;

			public ProgressState( OrderService service, long before, long total, int currentPhoto, int totalPhotos )
			{
				this.service = service;
				this.before = before;
				this.total = total;
				this.currentPhoto = currentPhoto;
				this.totalPhotos = totalPhotos;
			}

			public bool Report( long sent )
			{
				float percent = total > 0 ? (float)( before + sent ) / total : 1.0f;
				Stopped = !service.ReportProgress( percent, currentPhoto, totalPhotos );
				return !Stopped;
			}
		}

		/// <summary>
		/// POSTs length bytes of body and returns the reply text. When state stops the upload the
		/// request is aborted and "" is returned.
		/// </summary>
		private static string Post( string address, Stream body, long length, ProgressState state )
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create( address );
			request.Method = "POST";
			request.ContentType = "application/octet-stream";
			request.ContentLength = length;
			request.AllowWriteStreamBuffering = false;
			request.Timeout = 100000;
			using ( Stream requestStream = request.GetRequestStream() )
			{
				byte[] buffer = new byte[ChunkSize];
				long sent = 0;
				int read;
				while ( ( read = body.Read( buffer, 0, buffer.Length ) ) > 0 )
				{
					if ( state != null && !state.Report( sent ) )
					{
						request.Abort();
						return "";
					}
					requestStream.Write( buffer, 0, read );
					sent += read;
				}
			}
			using ( HttpWebResponse response = (HttpWebResponse)request.GetResponse() )
			using ( StreamReader reader = new StreamReader( response.GetResponseStream(), Encoding.UTF8 ) )
			{
				return reader.ReadToEnd();
			}
		}
	}
}
