/*
 * Declares an event-handler delegate shape and an interface that exposes a System.Version.
 */
using System;

namespace MiraiDiary
{
    /// <summary> デリゲート宣言</summary>
    public delegate void SampleEventHandler(object sender, EventArgs e);

    /// <summary>
    /// ICurrentVersion
    /// </summary>
    public interface ICurrentVersion
    {
        System.Version CurrentVersion { get; }
    }
}
