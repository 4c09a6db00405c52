namespace Mideno.Common.Net
{
}

namespace Mideno.Common.Net.Json
{
}
