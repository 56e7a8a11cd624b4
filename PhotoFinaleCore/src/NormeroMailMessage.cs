using System;
using System.IO;//for Stream, FileStream
using System.Collections;//for ArrayList
using PhotoFinaleCore.NormeroMail;

namespace PhotoFinaleCore {
    /// <summary>
    /// Represents an e-mail message sent through the mail web service.
    /// </summary>
    public class NormeroMailMessage {
        protected string from;
        protected string[] to;
        protected string subject;
        protected string body;
        public event SendMailProgressEventHandler SendMailProgress;
        protected int chunkSize = 32768; //32KB
        protected ArrayList attachments = new ArrayList();

        /// <summary>
        /// Initializes a new Normero mail messages.
        /// </summary>
        public NormeroMailMessage(){}

        /// <summary>
        /// Gets or sets the e-mail address of the message's sender.
        /// </summary>
        /// <value>
        /// A <see cref="System.String"/> containing the e-mail address of message's sender.
        /// </value>
        public string From {
            get {return from;}
            set {from = value;}
        }

        /// <summary>
        /// Gets or sets the e-mail addresses to which the message is sent.
        /// </summary>
        /// <value>
        /// A string array containing the e-mail addresses to which the e-mail is to be sent.
        ///</value>
        public string[] To {
            get {return to;}
            set {to = value;}
        }

        /// <summary>
        /// Gets or sets the subject line for this Normero mail message.
        /// </summary>
        /// <value>
        /// A <see cref="System.String"/> containing the subject line for this Normero mail message.
        /// </value>
        /// <example>
        /// The following example sets the subject line of this Normero mail message.
        /// <code>
        /// myMessage.Subject = "Ski Outing Photos";
        /// </code>
        /// </example>
        public string Subject {
            get {return subject;}
            set {subject = value;}
        }

        /// <summary>
        /// Gets or sets the message body.
        /// </summary>
        /// <value>
        /// A <see cref="System.String"/> containing the text of the body of the message.
        /// </value>
        /// <example>
        /// The following example sets the message body:
        /// <code>
        ///myMessage.Body = "Check out these ski outing photos.";
        /// </code>
        /// </example>
        public string Body {
            get {return body;}
            set {body = value;}
        }

        /// <summary>
        /// Gets or sets the number of bytes to send to the Web service per attachment for this Normero mail message.
        /// </summary>
        /// <value>
        /// A <see cref="System.Int32"/> containing the number of bytes sent  with each call of send.
        /// </value>
        /// <example>
        /// The following code sets the chunck size to 64KB:
        /// <code>
        /// myMessage.ChunkSize = 65536; //64KB
        /// </code>
        /// </example>
        public int ChunkSize {
            get {return chunkSize;}
            set {chunkSize = value;}
        }
        
        /// <summary>
        /// Gets an ArrayList of attachment objects for this mail message.
        /// </summary>
        /// <value>
        /// An ArrayList containing the file names of the attachments for this Normero mail message.
        /// </value>
        /// <example>
        /// The following code sets the attachment
        /// <code>
        /// myMessage.Attachments.Add(@"c:\ski_pasadena.jpg");
        ///myMessage.Attachments.Add(@"c:\ski_vail.jpg");
        ///myMessage.Attachments.Add(@"c:\ski_whistler.jpg");
        /// </code>
        /// </example>
        public ArrayList Attachments {
            get {return attachments;}
        }

        /// <summary>
        /// Sends this Normero mail message to the web service.
        /// </summary>
        public void Send() {
            // The message is built on the service in steps: create the message, upload each
            // attachment in numbered chunks, then send using the message id.
            Mail mail = new Mail();
            
            mail.Credentials = new System.Net.NetworkCredential("<service-user>", "<service-password>", "");
            
            int myMessageId = mail.CreateMessage(From, Subject, Body);
            
            for (int i = 0; i < Attachments.Count; i++) {
                System.IO.FileStream stream = null;
                try {
                    System.IO.FileInfo info = new System.IO.FileInfo((string)Attachments[i]);
                    int myFileId = mail.AddAttachment(myMessageId, info.Name, info.Length);
                    // There is one more chunk than whole chunks. For 70000 bytes and 32768-byte
                    // chunks this gives 3 chunks: 32768, 32768 and 4464. For an exact multiple,
                    // the last chunk reads 0 bytes and is sent empty.
                    int count = (int)(info.Length / ChunkSize + 1);
                    //read the file, chunk by chunk, sending each chunk to the web service.
                    stream = System.IO.File.OpenRead(info.FullName);
                    byte[] buffer = new byte[ChunkSize];
                    for(int j = 0; j < count; j++) {
                        if(SendMailProgress != null) {
		                    //raise and allow for cancelling send.
		                    //If the user cancels the sending, then return;
		                    bool isContinue = SendMailProgress((float)(i / (float)Attachments.Count), info.Name, (i + 1), Attachments.Count);
		                    if(!isContinue) {
		                        return;
		                    }
                        }
                        // Read can return fewer bytes than requested, so only the count actually
                        // read decides which buffer is sent.
                        int numberOfBytesRead = stream.Read(buffer, 0, ChunkSize);
                        if(numberOfBytesRead == ChunkSize) {
                            mail.AddAttachmentData(myFileId, j, buffer);
                        } else {
                            //if partial chunk read, we have to send only the bytes read and not the full buffer
                            byte[] partialBuffer = new byte[numberOfBytesRead];
                            for(int k = 0; k < numberOfBytesRead; k++) {
                                partialBuffer[k] = buffer[k];
                            }
                            mail.AddAttachmentData(myFileId, j, partialBuffer);
                        }
                    }
                    if(SendMailProgress != null) {
	                    //finally indicate 100% done with current attachment
	                    SendMailProgress(1.0f,info.Name,i+1,Attachments.Count);
                    }
                } finally {
                    if(stream != null) {
                        stream.Close();
                    }
                }
            }
            
            //Next send the message with all its attachment file ids
            mail.SendMessage(myMessageId, To);
        }
        
        /// <summary>
        /// Delegate type that handles send progress events.
        /// </summary>
        /// <param name="percentageComplete">the percentage of attachments complete (for example 0.0f, 0.5f, 1.0f)</param>
        /// <param name="attachmentName">The name of the attachment being sent.</param>
        /// <param name="attachmentNumber">The number of the attachment being sent</param>
        /// <param name="attachmentTotal">The total number of attachments</param>
        /// <returns>true to continue sending, or false to cancel</returns>
        public delegate bool SendMailProgressEventHandler(float percentageComplete,string attachmentName,int attachmentNumber,int attachmentTotal);
    }
}
