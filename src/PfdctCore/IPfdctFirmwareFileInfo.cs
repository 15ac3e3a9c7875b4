/*
 * Result of checking a firmware file: validity, error text, version and description.
 */
using System;


namespace PfdctCore {
    public interface IPfdctFirmwareFileInfo
    {
        bool IsValid { get; }
        string ValidationError { get; }

        string Version { get; }
        string Description { get; }

    }

}
