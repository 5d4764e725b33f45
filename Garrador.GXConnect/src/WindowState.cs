/*
 * Type of MainViewState and FolderViewState; its implicit values are 0, 1, 2, so reordering
 * changes what COM callers get.
 */
using System;
using System.Runtime.InteropServices;

namespace Garrador.GXConnect {
  [ComVisible(true), Guid("B3D9CF29-8CE4-4927-98CE-28008DC4E70F")]
  public enum WindowState {
    Normal,
    Minimized,
    Maximized
  }
}
