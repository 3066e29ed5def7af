// Stand-in for the CPIAudio library: MenuForm imports its namespace and calls nothing from it.
namespace CPIAudio
{
}
