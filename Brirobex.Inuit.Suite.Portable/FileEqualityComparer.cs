/*
 * Treats two files as equal when their names match by ordinal comparison ignoring case, with a
 * matching hash so the comparer works in Except and hash sets. Both files must be non-null.
 */
using System;
using System.Collections.Generic;
using Brirobex.Inuit.Suite.Portable.IO;

namespace Brirobex.Inuit.Suite.Portable
{
    internal class FileEqualityComparer : IEqualityComparer<IFile>
    {
        public bool Equals(IFile x, IFile y)
        {
            return string.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(IFile obj)
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Name);
        }
    }
}
