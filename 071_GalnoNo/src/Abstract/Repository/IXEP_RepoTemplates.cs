/*
 * Declares a repository list of templates whose items carry a Clc id and a selection flag.
 */
using System.Collections.Generic;
using PrideLor.Xml;

namespace GalnoNo.Abstract.Repository
{
    public interface IXEP_RepoTemplates : IXEP_RepoBase, IXEP_XmlElemReader
    {
        /// <summary>
        /// List of templates
        /// </summary>
        ICollection<IXEP_RepoTemplate> Items { get; }
    }
}
