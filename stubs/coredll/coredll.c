/*
 * Stand-in for Windows CE's coredll.dll, built as libcoredll.so for Mono on Linux.
 * It exports only what the project imports and calls: GetDeviceCaps, and the point-to-point
 * message-queue functions. Named queues live inside one process: one queue per name, each
 * handle one end of it (reader or writer). It is not the Windows CE implementation.
 */
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define LOGPIXELSX 88
#define LOGPIXELSY 90
#define MSGQUEUE_ALLOW_BROKEN 2
#define INFINITE 0xFFFFFFFFu
#define WAIT_OBJECT_0 0
#define WAIT_TIMEOUT 0x102
#define WAIT_FAILED 0xFFFFFFFF
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_ALREADY_EXISTS 183
#define ERROR_PIPE_NOT_CONNECTED 233
#define ERROR_TIMEOUT 1460

typedef struct { int dwSize, dwFlags, dwMaxMessages, cbMaxMessage, bReadAccess; } MSGQUEUEOPTIONS;
typedef struct {
	int dwSize, dwFlags, dwMaxMessages, cbMaxMessage, dwCurrentMessages, dwMaxQueueMessages;
	short wNumReaders, wNumWriters;
} MSGQUEUEINFO;

typedef struct Message { struct Message *next; int size; unsigned char data[]; } Message;

typedef struct Queue {
	struct Queue *next;
	char *name;
	int flags, maxMessages, maxMessage, count, mostMessages, readers, writers;
	Message *head, *tail;
} Queue;

typedef struct { Queue *queue; int read, closed, waiters; } Handle;

/* One lock and one condition for every queue: each change wakes all waiters, who re-check. */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t changed = PTHREAD_COND_INITIALIZER;
static Queue *queues;
/* Handles are numbers into this table, never reused, so a closed or made-up handle is refused. */
static Handle **handles;
static intptr_t handleCount;

static Handle *lookup(intptr_t value)
{
	return value >= 1 && value <= handleCount ? handles[value - 1] : NULL;
}

int GetDeviceCaps(void *hdc, int index)
{
	return index == LOGPIXELSX || index == LOGPIXELSY ? 96 : 0;
}

intptr_t CreateMsgQueue(const char *name, MSGQUEUEOPTIONS *options)
{
	if (options == NULL || options->cbMaxMessage <= 0) { errno = ERROR_INVALID_PARAMETER; return 0; }
	pthread_mutex_lock(&lock);
	Queue *queue = queues;
	while (queue != NULL && (name == NULL || queue->name == NULL || strcmp(queue->name, name) != 0))
		queue = queue->next;
	int existed = queue != NULL;
	if (!existed) {
		queue = calloc(1, sizeof(Queue));
		queue->name = name ? strdup(name) : NULL;
		queue->flags = options->dwFlags;
		queue->maxMessages = options->dwMaxMessages;
		queue->maxMessage = options->cbMaxMessage;
		queue->next = queues;
		queues = queue;
	}
	Handle *handle = calloc(1, sizeof(Handle));
	handle->queue = queue;
	handle->read = options->bReadAccess != 0;
	if (handle->read) queue->readers++; else queue->writers++;
	handles = realloc(handles, (handleCount + 1) * sizeof(Handle *));
	handles[handleCount++] = handle;
	intptr_t value = handleCount;
	pthread_cond_broadcast(&changed);
	pthread_mutex_unlock(&lock);
	errno = existed ? ERROR_ALREADY_EXISTS : 0;
	return value;
}

static int full(Queue *queue)
{
	return queue->maxMessages != 0 && queue->count >= queue->maxMessages;
}

static int broken(Handle *handle)
{
	Queue *queue = handle->queue;
	return !(queue->flags & MSGQUEUE_ALLOW_BROKEN) && (handle->read ? queue->writers : queue->readers) == 0;
}

/* Waits under the lock until ready() holds, the handle is closed or the time is up.
   Returns 0 when ready, WAIT_TIMEOUT or WAIT_FAILED. */
static unsigned wait_for(Handle *handle, unsigned ms, int (*ready)(Handle *))
{
	struct timespec until;
	if (ms != INFINITE) {
		clock_gettime(CLOCK_REALTIME, &until);
		until.tv_sec += ms / 1000;
		until.tv_nsec += (long)(ms % 1000) * 1000000;
		if (until.tv_nsec >= 1000000000) { until.tv_sec++; until.tv_nsec -= 1000000000; }
	}
	handle->waiters++;
	unsigned result = WAIT_OBJECT_0;
	while (!handle->closed && !ready(handle)) {
		if (ms == 0 || (ms != INFINITE && pthread_cond_timedwait(&changed, &lock, &until) == ETIMEDOUT)) {
			result = !handle->closed && ready(handle) ? WAIT_OBJECT_0 : WAIT_TIMEOUT;
			break;
		}
		if (ms == INFINITE) pthread_cond_wait(&changed, &lock);
	}
	handle->waiters--;
	if (handle->closed) {
		result = WAIT_FAILED;
		if (handle->waiters == 0) free(handle);
	}
	return result;
}

static int readable(Handle *handle) { return handle->queue->count > 0; }
static int writable(Handle *handle) { return !full(handle->queue); }
static int signalled(Handle *handle) { return handle->read ? readable(handle) : writable(handle); }

int WaitForSingleObject(intptr_t value, unsigned ms)
{
	pthread_mutex_lock(&lock);
	Handle *handle = lookup(value);
	if (handle == NULL) { pthread_mutex_unlock(&lock); errno = ERROR_INVALID_HANDLE; return (int)WAIT_FAILED; }
	unsigned result = wait_for(handle, ms, signalled);
	pthread_mutex_unlock(&lock);
	return (int)result;
}

int ReadMsgQueue(intptr_t value, void *buffer, int size, int *read, unsigned ms, int *flags)
{
	pthread_mutex_lock(&lock);
	Handle *handle = lookup(value);
	if (handle == NULL || !handle->read) { pthread_mutex_unlock(&lock); errno = ERROR_INVALID_HANDLE; return 0; }
	if (broken(handle)) { pthread_mutex_unlock(&lock); errno = ERROR_PIPE_NOT_CONNECTED; return 0; }
	unsigned waited = wait_for(handle, ms, readable);
	if (waited != WAIT_OBJECT_0) {
		pthread_mutex_unlock(&lock);
		errno = waited == WAIT_TIMEOUT ? ERROR_TIMEOUT : ERROR_INVALID_HANDLE;
		return 0;
	}
	Queue *queue = handle->queue;
	Message *message = queue->head;
	queue->head = message->next;
	if (queue->head == NULL) queue->tail = NULL;
	queue->count--;
	pthread_cond_broadcast(&changed);
	pthread_mutex_unlock(&lock);
	int copied = message->size < size ? message->size : size;
	memcpy(buffer, message->data, copied);
	if (read) *read = copied;
	if (flags) *flags = 0;
	int whole = copied == message->size;
	free(message);
	errno = whole ? 0 : ERROR_INSUFFICIENT_BUFFER;
	return whole;
}

int WriteMsgQueue(intptr_t value, const void *buffer, int size, unsigned ms, int flags)
{
	pthread_mutex_lock(&lock);
	Handle *handle = lookup(value);
	if (handle == NULL || handle->read) { pthread_mutex_unlock(&lock); errno = ERROR_INVALID_HANDLE; return 0; }
	Queue *queue = handle->queue;
	if (size < 1 || size > queue->maxMessage) { pthread_mutex_unlock(&lock); errno = ERROR_INVALID_PARAMETER; return 0; }
	if (broken(handle)) { pthread_mutex_unlock(&lock); errno = ERROR_PIPE_NOT_CONNECTED; return 0; }
	unsigned waited = wait_for(handle, ms, writable);
	if (waited != WAIT_OBJECT_0) {
		pthread_mutex_unlock(&lock);
		errno = waited == WAIT_TIMEOUT ? ERROR_TIMEOUT : ERROR_INVALID_HANDLE;
		return 0;
	}
	Message *message = malloc(sizeof(Message) + size);
	message->next = NULL;
	message->size = size;
	memcpy(message->data, buffer, size);
	if (queue->tail) queue->tail->next = message; else queue->head = message;
	queue->tail = message;
	if (++queue->count > queue->mostMessages) queue->mostMessages = queue->count;
	pthread_cond_broadcast(&changed);
	pthread_mutex_unlock(&lock);
	errno = 0;
	return 1;
}

int GetMsgQueueInfo(intptr_t value, MSGQUEUEINFO *info)
{
	pthread_mutex_lock(&lock);
	Handle *handle = lookup(value);
	if (handle == NULL || info == NULL) { pthread_mutex_unlock(&lock); errno = ERROR_INVALID_HANDLE; return 0; }
	Queue *queue = handle->queue;
	info->dwFlags = queue->flags;
	info->dwMaxMessages = queue->maxMessages;
	info->cbMaxMessage = queue->maxMessage;
	info->dwCurrentMessages = queue->count;
	info->dwMaxQueueMessages = queue->mostMessages;
	info->wNumReaders = (short)queue->readers;
	info->wNumWriters = (short)queue->writers;
	pthread_mutex_unlock(&lock);
	return 1;
}

int CloseMsgQueue(intptr_t value)
{
	pthread_mutex_lock(&lock);
	Handle *handle = lookup(value);
	if (handle == NULL) { pthread_mutex_unlock(&lock); errno = ERROR_INVALID_HANDLE; return 0; }
	Queue *queue = handle->queue;
	handles[value - 1] = NULL;
	handle->closed = 1;
	if (handle->read) queue->readers--; else queue->writers--;
	if (queue->readers + queue->writers == 0) {
		Queue **link = &queues;
		while (*link != queue) link = &(*link)->next;
		*link = queue->next;
		while (queue->head) { Message *message = queue->head; queue->head = message->next; free(message); }
		free(queue->name);
		free(queue);
	}
	/* A handle that a waiter still holds is freed by that waiter when it wakes. */
	if (handle->waiters == 0) free(handle);
	pthread_cond_broadcast(&changed);
	pthread_mutex_unlock(&lock);
	return 1;
}
