/*
 * Holds one index entry (flag, title, date, keyword, file name and link list) and serializes it
 * through ISerializable with a version stamp. GetObjectData writes the stamp from CurrentVersion,
 * currently 2.0, plus all six fields. The protected constructor reads the stamp back. It loads the
 * five scalar fields for 1.0 or later and also the link list for 2.0 or later. Both paths log a
 * SerializationException to the console and rethrow it.
 */
using System;

namespace MiraiDiary
{
    /// <summary>
    /// IndexItem information
    /// </summary>
    [Serializable]
    public class IndexItem : ICurrentVersion, System.Runtime.Serialization.ISerializable
    {

        public int idxFlag;         //!< Index flag
        public string idxTitle;     //!< Index title
        public DateTime idxDate;    //!< Index date
        public string idxKeyword;   //!< Index keyword
        public string idxFile;      //!< Index file name
        public System.Collections.Generic.List<linkstruct> idxLink; //!< Index info for hyper link

        #region ICversionInfo member

        /// <summary>
        /// A new 2.0 instance is made on every call. Changing it changes the stamp GetObjectData
        /// writes, which the deserializing constructor's version tests compare against.
        /// </summary>
        public System.Version CurrentVersion
        {
            get { return new System.Version(2, 0); }
        }

        #endregion
        // Constructor for deserializer
        protected IndexItem( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            try
            {
                // GetValue throws SerializationException when the stamp is absent, so data without
                // it is logged below and rejected.
                System.Version version = (System.Version)info.GetValue( "IndexItem_Version", typeof( System.Version ) );
                // Example: a 1.0 stamp passes only this test, leaving idxLink null, while a 2.0
                // stamp passes both and reads the same scalars again. A stamp below 1.0 leaves
                // every field at its default.
                if(version >= new System.Version(1,0) )
                {
                    this.idxFlag    = (int)info.GetValue( "idxFlag", typeof( int ) );
                    this.idxTitle   = (string)info.GetValue( "idxTitle", typeof( string ) );
                    this.idxDate    = (DateTime)info.GetValue( "idxDate", typeof( DateTime ) );
                    this.idxKeyword = (string)info.GetValue( "idxKeyword", typeof( string ) );
                    this.idxFile    = (string)info.GetValue( "idxFile", typeof( string ) );
                }
                if (version >= new System.Version(2, 0))
                {
                    this.idxFlag    = (int)info.GetValue("idxFlag", typeof(int));
                    this.idxTitle   = (string)info.GetValue("idxTitle", typeof(string));
                    this.idxDate    = (DateTime)info.GetValue("idxDate", typeof(DateTime));
                    this.idxKeyword = (string)info.GetValue("idxKeyword", typeof(string));
                    this.idxFile    = (string)info.GetValue("idxFile", typeof(string));
                    this.idxLink    = (System.Collections.Generic.List<linkstruct>)info.GetValue("idxLink", typeof(System.Collections.Generic.List<linkstruct>));
                }
            }
            catch(System.Runtime.Serialization.SerializationException se )
            {
                Console.WriteLine( "Failed to serialize. Reason: " + se.Message );
                // A bare throw rethrows the same exception with its original stack after logging.
                throw;
            }
        }

        [System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, 
                                                         Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
        public void GetObjectData(  System.Runtime.Serialization.SerializationInfo info, 
                                    System.Runtime.Serialization.StreamingContext context )
        {
            try
            {
                info.AddValue( "IndexItem_Version", this.CurrentVersion );
                info.AddValue( "idxFlag",    this.idxFlag );
                info.AddValue( "idxTitle",   this.idxTitle );
                info.AddValue( "idxDate",    this.idxDate );
                info.AddValue( "idxKeyword", this.idxKeyword );
                info.AddValue( "idxFile",    this.idxFile );
                // A null list is stored as null, so a 2.0 reader gets null back instead of a
                // missing-entry exception.
                info.AddValue( "idxLink",    this.idxLink );
            }
            catch( System.Runtime.Serialization.SerializationException se )
            {
                Console.WriteLine( "Failed to serialize. Reason: " + se.Message );
                throw;
            }
        }

        /// <summary>
        /// The list reference is kept as is, so later changes to the caller's list show through
        /// this item.
        /// </summary>
        public IndexItem(int idxFlag, string idxTitle, DateTime idxDate, string idxKeyword, string idxFile, System.Collections.Generic.List<linkstruct> idxLink)
        {
            this.idxFlag = idxFlag;
            this.idxTitle = idxTitle;
            this.idxDate = idxDate;
            this.idxKeyword = idxKeyword;
            this.idxFile = idxFile;
            this.idxLink = idxLink;
        }

        /// <summary>
        /// Leaves null strings and list, a zero flag and DateTime.MinValue.
        /// </summary>
        public IndexItem()
        {
        }

        /// <summary>
        /// Returns the argument so a caller can assign and use the new title in one expression.
        /// </summary>
        public string UpdateTitle(string idxTitle)
        {
            this.idxTitle = idxTitle;
            return idxTitle;
        }
        public int UpdateFlg(int idxFlag)
        {
            this.idxFlag = idxFlag;
            return idxFlag;
        }

    }
}
