/*
 * Two-value enum, Application then Company, without the COM attributes the other enums carry.
 */
namespace Garrador.GXConnect {
  public enum Level {
    Application,
    Company
  }
}
