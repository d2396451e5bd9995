// Namespaces that files of the game import by name although no type of theirs is used.
namespace AdsManager { }
namespace Tiles { }
namespace CanvasArea { }
namespace GridGenerator { }
namespace Activity { }
namespace Subway.Helper { }
namespace Tool { }
namespace AdUtility { }
namespace cross.util { }
namespace cross.assets { }
namespace cross.tmv { }
namespace cross.inventory { }
namespace cross.control { }
namespace cross.view { }
namespace cross.product { }
namespace cross.model.provider { }
