/*
 * Receives the list of AdProvider entries offered for selection.
 */
using System.Collections.Generic;
using Selrolor.MinisRun;

public interface IO7SdkGdprAdProviderSelectionListener {
    void SetData(List<AdProvider> providers);
}
