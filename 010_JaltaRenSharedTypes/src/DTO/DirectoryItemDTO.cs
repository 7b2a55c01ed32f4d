/*
 * Describes one directory entry whose Items list can hold child entries, forming a tree.
 */
using System;
using System.Collections.Generic;

namespace JaltaRen.SharedTypes.DTO
{
    public class DirectoryItemDTO
    {
        public Uri BaseUri { get; set; }

        /// <summary>
        /// Joins BaseUri and Name with a slash; a null BaseUri gives "/Name".
        /// </summary>
        public string AbsolutePath => $"{BaseUri}/{Name}";

        public DateTime DateCreated { get; set; }

        public bool IsDirectory { get; set; }

        public string Name { get; set; }

        public List<DirectoryItemDTO> Items { get; set; }
    }
}
