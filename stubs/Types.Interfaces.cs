// Stand-in for the types library that src/ imports.
namespace Sellerix.Types.Interfaces;

public interface IBaseDTO;
