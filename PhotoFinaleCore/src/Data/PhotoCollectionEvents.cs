using System;
using System.Runtime.Serialization;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The events of a photo collection. Like WebSiteEvents, the ISerializable members read and
	/// write nothing, so subscribers (controls) are never persisted with the collection.
	/// </summary>
	[Serializable()]
	public class PhotoCollectionEvents : ISerializable
	{
		public delegate void CollectionChangedEventHandler();
		public event CollectionChangedEventHandler CollectionChanged;

		public delegate void ProgressUpdateEventHandler(double fraction);
		public event ProgressUpdateEventHandler ProgressUpdate;

		public PhotoCollectionEvents()
		{
		}

		protected PhotoCollectionEvents(SerializationInfo info, StreamingContext context)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		public void Fire_CollectionChanged()
		{
			if (CollectionChanged != null)
				CollectionChanged();
		}

		public void Fire_ProgressUpdate(double fraction)
		{
			if (ProgressUpdate != null)
				ProgressUpdate(fraction);
		}
	}
}
