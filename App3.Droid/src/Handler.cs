// The settings screen imports App3.Handler and takes nothing from it.
namespace App3.Handler
{
}
