/*
 * Selects the view OpenFolder opens; COM clients pass the implicit values 0, 1, 2.
 */
using System;
using System.Runtime.InteropServices;

namespace Garrador.GXConnect {
  [ComVisible(true), Guid("C9EE3789-CF6F-4206-BDF3-4FBF0BA75277")]
  public enum FolderView {
    Folder,
    Portfolio,
    Notes
  }
}
