/*
 * Looks up display text for a token through a single getText method.
 */
using UnityEngine;

namespace SelbeRio.Interface
{
    public interface ILanguageTable
    {
        string getText(string token);
    }
}
