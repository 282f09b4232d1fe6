/* Stand-in for Windows' user32, which isn't here: PostMessage writes its arguments to stderr and
   returns true. Built into libuser32.so beside the exe, where Mono loads it for "user32". */
#include <stdint.h>
#include <stdio.h>

int PostMessage(intptr_t hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    fprintf(stderr, "PostMessage hWnd=0x%lx msg=0x%x wParam=%ld lParam=%ld\n", (long)hWnd, msg, (long)wParam, (long)lParam);
    fflush(stderr);
    return 1;
}
