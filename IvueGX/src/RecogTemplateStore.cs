/*
 * Holds the recognition template list in one static field shared by the whole process. The list is
 * fetched from the indexing service on the first call to Localize and reused after that.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garrador.Cloud.Client;
using Garrador.Cloud.WsIndex;
using Garrador.UI.ImageViewer;


namespace IvueGX
{
    public class RecogTemplateStore
    {
        public static List<RecogTemplate> IndexRecogTemplates;

        public static bool Localize()
        {
            // Once the list is loaded it is never reloaded. Later edits to it stay local to this
            // cache.
            if (IndexRecogTemplates != null)
                return true;
            try
            {
                IndexRecogTemplates =
                    CloudClient.IndexingService.GetService().ListRecogTemplates(Shared.InternalClient.SessionID).ToList();
            }
            catch
            {
                // Any exception leaves the field null, so the next call tries the fetch again.
                return false;
            }
            return true;
        }
    }

}
