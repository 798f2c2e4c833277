// Stand-ins for two namespaces the scripts import and use nothing of (no registry here serves them).
namespace YoutubeExtractor {
}

namespace Boo.Lang {
}
