/*
 * Keeps a process-wide cache of photo thumbnails and scaled photos, stored in a dictionary that is
 * deserialized from one data file at startup and written back through Flush. Initialize has to run
 * before any other member, since every other method uses the static dictionary it sets up. Lookups
 * and draws go to the dictionary first; on a miss they build the image through Utility, store it
 * under a path-based key, and then read or draw it again. The thumbnail paths are wrapped in the
 * shared Sync mutex. Sync is never assigned here, so it has to be set before those paths run.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace PhotoFinaleCore 
{
	public class ImageCache 
	{
        private const string dataFileName = "data.pfkash";
        public static Size DefaultThumbnailSize;
        public static string dataFilePath;
        private static CacheEntryDictionary cacheEntryDictionary;
        public static Mutex Sync;
        public ImageCache() {}

        public static void Initialize(string dataDirectory) {
            CacheSegment.dataDirectory = dataDirectory;
            Directory.CreateDirectory(dataDirectory);
            // No separator is inserted, so the directory needs a trailing one: "cache/" gives
            // "cache/data.pfkash".
            dataFilePath = dataDirectory + dataFileName;
            FileStream fs = null;
            try {
                fs = new FileStream(dataFilePath, FileMode.OpenOrCreate, FileAccess.Read);
                BinaryFormatter bf = new BinaryFormatter();
                cacheEntryDictionary = (CacheEntryDictionary)bf.Deserialize(fs);
            } catch {
                cacheEntryDictionary = new CacheEntryDictionary();
            } finally {
                if (fs != null)
                    fs.Close();
            }
        }

        public static float ForcedMemoryLimit {
            get {
                return cacheEntryDictionary.ForcedMemoryLimit; 
            }
            set {
                cacheEntryDictionary.ForcedMemoryLimit = value;
            }
        }

        /// <summary>
        /// Returns the cached thumbnail, or builds and stores one on a miss and then reads it back
        /// from the dictionary.
        /// </summary>
        public static Bitmap GetThumbnail(PhotoInfo photoInfo, Size constraint) {
            Bitmap cachedThumbnail = cacheEntryDictionary.GetCachedThumbnail(photoInfo);
            if (cachedThumbnail == null) {
                CacheThumbnail(photoInfo, constraint);
                return cacheEntryDictionary.GetCachedThumbnail(photoInfo);
            }
            return cachedThumbnail;
        }


        /// <summary>
        /// The out flags report the first lookup; on a miss the thumbnail is built at
        /// DefaultThumbnailSize, cached, and drawn again, which overwrites size but leaves the
        /// flags false.
        /// </summary>
        public static void DrawThumbnail(PhotoInfo photoInfo, Size constraint, Graphics g, Point location, out Size size, out bool segmentCached, out bool imageCached) {
            Sync.WaitOne();
            cacheEntryDictionary.DrawCachedThumbnail(photoInfo, g, location, constraint, new Size(photoInfo.Width, photoInfo.Height), out size, out segmentCached, out imageCached);
            if (!imageCached) {
                bool redrawSegmentCached, redrawImageCached;
                Bitmap thumbnail = Utility.CreateThumbnail(photoInfo, DefaultThumbnailSize);
                if (thumbnail != null) {
                    // The true argument marks a thumbnail entry, while photo entries pass false.
                    cacheEntryDictionary.CacheImage(thumbnail, photoInfo, ThumbKey(photoInfo), true);
                    cacheEntryDictionary.DrawCachedThumbnail(photoInfo, g, location, constraint, new Size(photoInfo.Width, photoInfo.Height), out size, out redrawSegmentCached, out redrawImageCached);
                }
            }
            Sync.ReleaseMutex();
        }

        public static Bitmap GetPhoto(PhotoInfo photoInfo, Size constraint) {
            Bitmap cachedPhoto = cacheEntryDictionary.GetCachedPhoto(photoInfo, constraint);
            if (cachedPhoto == null)
                return CachePhoto(photoInfo, constraint);
            return cachedPhoto;
        }

        /// <summary>
        /// Returns whether the first draw was served from the cache, even when a freshly scaled
        /// photo was then drawn.
        /// </summary>
        public static bool DrawPhoto(PhotoInfo photoInfo, Size constraint, Graphics g, Point location, out Size size) {
            bool segmentCached = cacheEntryDictionary.DrawCachedPhoto(photoInfo, g, location, constraint, out size);
            if (!segmentCached)
            {
                Bitmap photo = Utility.CreateScaledPhoto(photoInfo, constraint);
                if (photo != null)
                {
                    cacheEntryDictionary.CacheImage(photo, photoInfo, PhotoKey(photoInfo, constraint), false);
                    cacheEntryDictionary.DrawCachedPhoto(photoInfo, g, location, constraint, out size);
                }
            }
            return segmentCached;
        }

        /// <summary>
        /// Thumbnails are always built at DefaultThumbnailSize, and the local bitmap is disposed
        /// once the dictionary has been given it.
        /// </summary>
        public static void CacheThumbnail(PhotoInfo photoInfo, Size constraint) {
            Sync.WaitOne();
            Bitmap thumbnail = Utility.CreateThumbnail(photoInfo, DefaultThumbnailSize);
            if (thumbnail != null) {
                cacheEntryDictionary.CacheImage(thumbnail, photoInfo, ThumbKey(photoInfo), true);
                thumbnail.Dispose();
            }
            Sync.ReleaseMutex();
        }

        /// <summary>
        /// The returned bitmap is the same object handed to the cache.
        /// </summary>
        public static Bitmap CachePhoto(PhotoInfo photoInfo, Size constraint) {
            Bitmap bmp = Utility.CreateScaledPhoto(photoInfo, constraint);
            cacheEntryDictionary.CacheImage(bmp, photoInfo, PhotoKey(photoInfo, constraint), false);
            return bmp;
        }

        /// <summary>
        /// True when no entry exists under the photo's plain path key.
        /// </summary>
        public static bool IsThumbnailDirty(PhotoInfo photoInfo) {
            return !cacheEntryDictionary.imageList.Contains(ThumbKey(photoInfo));
        }

        /// <summary>
        /// Every key that begins with the full path is removed, which covers the thumbnail and
        /// every scaled-size entry of that photo.
        /// </summary>
        public static void MarkAsDirty(PhotoInfo photoInfo) {
            if (photoInfo == null)
                return;
            string key;
            string thumbnailKey = ThumbKey(photoInfo);
            // Keys are gathered first so imageList is not changed while it is being enumerated.
            Queue queue = new Queue();
            foreach (DictionaryEntry ent in cacheEntryDictionary.imageList) {
                key = (string)ent.Key;
                if (key.StartsWith(thumbnailKey))
                    queue.Enqueue(key);
            }
            while (queue.Count > 0) {
                key = (string)queue.Dequeue();
                cacheEntryDictionary.imageList.Remove(key);
            }
            photoInfo.MarkAsDirty();
        }

        /// <summary>
        /// Same prefix removal as MarkAsDirty, but without marking the PhotoInfo itself.
        /// </summary>
        public static void RemoveFile(PhotoInfo photoInfo) {
            string key;
            string thumbnailKey = ThumbKey(photoInfo);
            Queue queue = new Queue();
            foreach (DictionaryEntry ent in cacheEntryDictionary.imageList) {
                key = (string)ent.Key;
                if (key.StartsWith(thumbnailKey))
                    queue.Enqueue(key);
            }
            while (queue.Count > 0) {
                key = (string)queue.Dequeue();
                cacheEntryDictionary.imageList.Remove(key);
            }
        }

        /// <summary>
        /// Each entry is moved to a key rebuilt from the new path and keeps its descriptor. For
        /// example, "/p/a.jpg 640 - 480" becomes "/p/b.jpg 640 - 480".
        /// </summary>
        public static void RenameFile(PhotoInfo photoInfo, PhotoInfo photoInfoNew) {
            string key;
            string thumbnailKey = ThumbKey(photoInfo);
            string thumbnailKeyNew = ThumbKey(photoInfoNew);
            Queue queue = new Queue();
            foreach (DictionaryEntry ent in cacheEntryDictionary.imageList) {
                key = (string)ent.Key;
                if (key.StartsWith(thumbnailKey))
                    queue.Enqueue(ent);
            }
            while (queue.Count > 0) {
                DictionaryEntry ent2 = (DictionaryEntry)queue.Dequeue();
                key = (string)ent2.Key;
                CacheImageDescriptor value = (CacheImageDescriptor)ent2.Value;
                cacheEntryDictionary.imageList.Remove(key);
                key = key.Replace(thumbnailKey, thumbnailKeyNew);
                cacheEntryDictionary.imageList.Add(key, value);
            }
        }

        public static void Flush() {
            cacheEntryDictionary.Flush();
        }

        /// <summary>
        /// The full file path is the thumbnail key and also the prefix of every photo key.
        /// </summary>
        public static string ThumbKey(PhotoInfo photoInfo) {
            return photoInfo.FileInfo.FullName;
        }

        /// <summary>
        /// A 640 by 480 size gives "/p/a.jpg 640 - 480", so each size of a photo is cached
        /// separately.
        /// </summary>
        public static string PhotoKey(PhotoInfo photoInfo, Size size) {
            return photoInfo.FileInfo.FullName + " " + size.Width + " - " + size.Height;
        }
    }
}
