/*
 * Serializable value type that holds a link's display name and address, both set by its
 * constructor.
 */
using System;

namespace MiraiDiary {

    /// <summary>
    /// リンク情報
    /// </summary>
    [Serializable]
    public struct linkstruct {
        public string linkName;
        public string linkAddress;

        public linkstruct( string name, string address ) {
            linkName = name;
            linkAddress = address;
        }
    }
}
