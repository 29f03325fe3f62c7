/*
 * Exception type with no message or data of its own, only a distinct type to catch.
 */
using System;

namespace ElreNex
{
    public class CantOverwriteFileException : Exception
    {
        public CantOverwriteFileException()
            : base()
        {

        }
    }
}
