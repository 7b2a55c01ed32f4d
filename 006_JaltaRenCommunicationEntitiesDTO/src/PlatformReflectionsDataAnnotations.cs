// Four DTO files import this namespace but use no type from it; it is declared empty so the
// using lines resolve.
namespace Platform.Reflections.DataAnnotations { }
