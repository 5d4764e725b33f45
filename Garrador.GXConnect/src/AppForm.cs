/*
 * Names the window that UpdateFormView, RestoreStartupView and the maximize calls act on; COM
 * clients pass its implicit values 0, 1, 2.
 */
using System;
using System.Runtime.InteropServices;

namespace Garrador.GXConnect {
  [ComVisible(true), Guid("4DBED562-D563-4dc7-92C0-85CF30F283FB")]
  public enum AppForm {
    Main,
    Folder,
    Both
  }
}
