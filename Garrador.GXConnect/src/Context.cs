/*
 * Two-value enum, User then Machine, without the COM attributes the other enums carry.
 */
namespace Garrador.GXConnect {
  public enum Context {
    User,
    Machine
  }
}
