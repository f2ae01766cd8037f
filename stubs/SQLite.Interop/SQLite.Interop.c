/*
 * Stand-in for the native SQLite.Interop.dll of System.Data.SQLite 1.0.115.5, for machines
 * where the package ships none (arm64 Linux). It hands every call on to Debian's libsqlite3.
 *
 * System.Data.SQLite.dll imports its native functions under hashed entry-point names
 * (see `monodis --implmap System.Data.SQLite.dll`); each one below is named after the
 * managed import it serves. Only what EF6 + System.Data.SQLite can reach is here (no
 * sessions, virtual tables, encryption or SQLite-internal helpers).
 *
 * Build: gcc -shared -fPIC -O2 -o SQLite.Interop.dll SQLite.Interop.c -lsqlite3
 */
#include <sqlite3.h>
#include <stdint.h>
#include <string.h>

#define API __attribute__((visibility("default")))

static int len8(const void *p) { return p ? (int)strlen(p) : 0; }
static int len16(const void *p)
{
  const uint16_t *s = p; int n = 0;
  if (s) while (s[n]) n++;
  return n * 2;
}

/* *_interop: return the text and give its length in bytes through the out parameter. */
#define NAME8(hash, fn)  API const void *hash(sqlite3_stmt *s, int i, int *n) { const void *p = fn(s, i); *n = len8(p); return p; }
#define NAME16(hash, fn) API const void *hash(sqlite3_stmt *s, int i, int *n) { const void *p = fn(s, i); *n = len16(p); return p; }
NAME8(SIa9b758d3ae2e9aea, sqlite3_bind_parameter_name)
NAME8(SI7da3b9691a73b4a2, sqlite3_column_database_name)
NAME16(SIeea5cda6d9846aa5, sqlite3_column_database_name16)
NAME8(SI8dd2c969f2a6a31e, sqlite3_column_decltype)
NAME16(SI9ea49276dcf9849f, sqlite3_column_decltype16)
NAME8(SI64119fb980b7e962, sqlite3_column_name)
NAME16(SIc5d5610a73781fac, sqlite3_column_name16)
NAME8(SIdeb28053ce71d5b4, sqlite3_column_origin_name)
NAME16(SI57335d3e329eea8d, sqlite3_column_origin_name16)
NAME8(SI0fe7fecb92f1b44b, sqlite3_column_table_name)
NAME16(SI72b05b1ad5f34d61, sqlite3_column_table_name16)

API const void *SIe2cb515ade8c0235(sqlite3_stmt *s, int i, int *n) { const void *p = sqlite3_column_text(s, i); *n = sqlite3_column_bytes(s, i); return p; }
API const void *SIb84ee16d149e7562(sqlite3_stmt *s, int i, int *n) { const void *p = sqlite3_column_text16(s, i); *n = sqlite3_column_bytes16(s, i); return p; }
API const void *SI013768ea228eaf06(sqlite3_value *v, int *n) { const void *p = sqlite3_value_text(v); *n = sqlite3_value_bytes(v); return p; }
API const void *SIa8e1a742a358dc07(sqlite3_value *v, int *n) { const void *p = sqlite3_value_text16(v); *n = sqlite3_value_bytes16(v); return p; }
API const char *SI9bf461db9bf83c22(sqlite3 *db, int *n) { const char *p = sqlite3_errmsg(db); *n = len8(p); return p; }

/* The real library registers last_rows_affected() on each connection; the EF6 provider's
   INSERT ... SELECT reads the new key back with it. */
static void last_rows_affected(sqlite3_context *c, int argc, sqlite3_value **argv)
{
  (void)argc; (void)argv;
  sqlite3_result_int(c, sqlite3_changes(sqlite3_context_db_handle(c)));
}

API int SIfcfad09d1b0a60ec(const char *name, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
  int rc = sqlite3_open_v2(name, db, flags, vfs);
  (void)extFuncs;
  if (rc == SQLITE_OK)
    rc = sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
  if (rc != SQLITE_OK) { sqlite3_close_v2(*db); *db = 0; }
  return rc;
}
API int SId00f524badf4f5cf(const char *name, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
  int rc = SIfcfad09d1b0a60ec(name, vfs, flags, extFuncs, db);
  return rc == SQLITE_OK ? sqlite3_exec(*db, "PRAGMA encoding = 'UTF-16'", 0, 0, 0) : rc;
}
API int SIa1d7e21a548b910c(sqlite3 *db) { return sqlite3_close_v2(db); }
API int SIdca7c218fe9393fb(sqlite3 *db, const char *sql, int bytes, sqlite3_stmt **stmt, const char **tail, int *tailBytes)
{
  int rc = sqlite3_prepare_v2(db, sql, bytes, stmt, tail);
  *tailBytes = len8(*tail);
  return rc;
}
API int SIdbbe1b52f304f379(sqlite3_stmt *s) { return sqlite3_finalize(s); }
API int SI7a4943591207dd14(sqlite3_stmt *s) { return sqlite3_reset(s); }
API int SI6e6c544c028b2de9(sqlite3 *db) { return sqlite3_changes(db); }
API int SI7cd7250399b1ea60(sqlite3_backup *b) { return sqlite3_backup_finish(b); }
API int SIf8090240c1414098(sqlite3_blob *b) { return sqlite3_blob_close(b); }
API int SI24f5c83eaddd65e8(void *p) { return (int)sqlite3_msize(p); }
API int SIb391996b7b633820(sqlite3 *db, const char *name, int nArg, int enc, void *user,
  void (*func)(sqlite3_context *, int, sqlite3_value **), void (*step)(sqlite3_context *, int, sqlite3_value **),
  void (*final)(sqlite3_context *), int needCollSeq)
{
  (void)needCollSeq;
  return sqlite3_create_function(db, name, nArg, enc, user, func, step, final);
}
API int SIc8c63d94dd03040b(sqlite3 *db, const char *dbName, const char *table, const char *column,
  const char **type, const char **coll, int *notNull, int *pk, int *autoInc, int *typeBytes, int *collBytes)
{
  int rc;
  *type = *coll = 0;
  rc = sqlite3_table_column_metadata(db, dbName, table, column, type, coll, notNull, pk, autoInc);
  *typeBytes = len8(*type); *collBytes = len8(*coll);
  return rc;
}
API const char *SI075258fe7332f5c9(void) { return "1.0.115.5"; }          /* interop_libversion */
API const char *SIab3ed5feb3c43f0c(void) { return "libsqlite3 stand-in"; } /* interop_sourceid */
API int SIada7f27769d7f95b(const char *opt) { (void)opt; return 0; }      /* interop_compileoption_used */
API const char *SIc2d8715ee8c9e908(int i) { (void)i; return 0; }          /* interop_compileoption_get */

/* Variadic functions, imported under one entry point with several managed signatures. */
API int SIa069da76968b7553(int op, intptr_t a, intptr_t b) /* sqlite3_config_none/_int/_log */
{
  return op == SQLITE_CONFIG_LOG ? sqlite3_config(op, (void *)a, (void *)b) : sqlite3_config(op, (int)a);
}
API int SIf4199c70bfb81a15(sqlite3 *db, int op, intptr_t a, intptr_t b, intptr_t c) /* sqlite3_db_config_* */
{
  if (op == SQLITE_DBCONFIG_MAINDBNAME) return sqlite3_db_config(db, op, (const char *)a);
  if (op == SQLITE_DBCONFIG_LOOKASIDE) return sqlite3_db_config(db, op, (void *)a, (int)b, (int)c);
  return sqlite3_db_config(db, op, (int)a, (int *)b);
}
API void SI950480ab972e108d(int code, const char *msg) { sqlite3_log(code, "%s", msg); }

/* Plain hand-ons. */
API const char *SI32b0162a49ae8729(void) { return sqlite3_libversion(); }
API int SI00b5de0dbe05adc8(void) { return sqlite3_libversion_number(); }
API const char *SI609efcf96ea8408a(void) { return sqlite3_sourceid(); }
API int SIa26b8e5116b7d93b(const char *o) { return sqlite3_compileoption_used(o); }
API const char *SIc3b0ae4f7a27b7a8(int i) { return sqlite3_compileoption_get(i); }
API int SI768767362ea03a94(int on) { return sqlite3_enable_shared_cache(on); }
API int SI87a11c29fe1dc17b(sqlite3 *db, int on) { return sqlite3_enable_load_extension(db, on); }
API int SIdc2e4e1ccfa9a043(sqlite3 *db, const char *f, const char *p, char **e) { return sqlite3_load_extension(db, f, p, e); }
API int SI70e4ec628dd7e188(sqlite3 *db, const char *f, int n) { return sqlite3_overload_function(db, f, n); }
API void *SIf8a71e249d9c661f(int n) { return sqlite3_malloc(n); }
API void *SI6e539204336d5b4b(sqlite3_uint64 n) { return sqlite3_malloc64(n); }
API void *SI19b2677a019ab7ab(void *p, int n) { return sqlite3_realloc(p, n); }
API void *SI4bf5a93645714882(void *p, sqlite3_uint64 n) { return sqlite3_realloc64(p, n); }
API sqlite3_uint64 SI8a3a9f59ab5f24ee(void *p) { return sqlite3_msize(p); }
API void SIfc350ae509dc2b53(void *p) { sqlite3_free(p); }
API void SI3723ba2973e3b57b(sqlite3 *db) { sqlite3_interrupt(db); }
API sqlite3_int64 SI3f596ca698b243fc(sqlite3 *db) { return sqlite3_last_insert_rowid(db); }
API int SIf216ef3874529d42(sqlite3 *db) { return sqlite3_changes(db); }
API sqlite3_int64 SIc001296960f3e921(void) { return sqlite3_memory_used(); }
API sqlite3_int64 SI919f742193b92a4b(int reset) { return sqlite3_memory_highwater(reset); }
API int SIa62692883d0c456a(void) { return sqlite3_shutdown(); }
API int SI8e33e5864c547f3f(sqlite3 *db, int ms) { return sqlite3_busy_timeout(db, ms); }
API int SIa3401e98cbad673e(sqlite3_stmt *s) { return sqlite3_clear_bindings(s); }
API int SId6deafdcc0c75049(sqlite3_stmt *s, int i, const void *p, int n, void (*d)(void *)) { return sqlite3_bind_blob(s, i, p, n, d); }
API int SI5b7374ef2d63d8eb(sqlite3_stmt *s, int i, double v) { return sqlite3_bind_double(s, i, v); }
API int SIde347320a2d725fa(sqlite3_stmt *s, int i, int v) { return sqlite3_bind_int(s, i, v); }
API int SI46481015c7f49c68(sqlite3_stmt *s, int i, sqlite3_int64 v) { return sqlite3_bind_int64(s, i, v); }
API int SIa618e7f1e95b5c32(sqlite3_stmt *s, int i) { return sqlite3_bind_null(s, i); }
API int SI2bc16556d60ccfcd(sqlite3_stmt *s, int i, const char *p, int n, void (*d)(void *)) { return sqlite3_bind_text(s, i, p, n, d); }
API int SI462a496f3247faf2(sqlite3_stmt *s, int i, const void *p, int n, void (*d)(void *)) { return sqlite3_bind_text16(s, i, p, n, d); }
API int SI31a566678d8c54ab(sqlite3_stmt *s) { return sqlite3_bind_parameter_count(s); }
API int SIb3f045f05d2d1b0e(sqlite3_stmt *s, const char *name) { return sqlite3_bind_parameter_index(s, name); }
API int SIf8ee6276be88ce12(sqlite3_stmt *s) { return sqlite3_column_count(s); }
API int SI9c6d7cd7b7d38055(sqlite3_stmt *s) { return sqlite3_step(s); }
API int SIb4089165600bb7f5(sqlite3_stmt *s) { return sqlite3_stmt_readonly(s); }
API double SIa3f7b31190ce0815(sqlite3_stmt *s, int i) { return sqlite3_column_double(s, i); }
API int SIbff6307869d58daf(sqlite3_stmt *s, int i) { return sqlite3_column_int(s, i); }
API sqlite3_int64 SIf8364af380546f2d(sqlite3_stmt *s, int i) { return sqlite3_column_int64(s, i); }
API const void *SIbc9b0b73a965892b(sqlite3_stmt *s, int i) { return sqlite3_column_blob(s, i); }
API int SId99ac2a61d035e11(sqlite3_stmt *s, int i) { return sqlite3_column_bytes(s, i); }
API int SI989b754accd7cddf(sqlite3_stmt *s, int i) { return sqlite3_column_bytes16(s, i); }
API int SI4983499b64278231(sqlite3_stmt *s, int i) { return sqlite3_column_type(s, i); }
API int SIf86df75514f4442f(sqlite3 *db, const char *name, int enc, void *arg, int (*cmp)(void *, int, const void *, int, const void *)) { return sqlite3_create_collation(db, name, enc, arg, cmp); }
API int SI12a7c0808f3f99f2(sqlite3_context *c) { return sqlite3_aggregate_count(c); }
API void *SI79f6c64948ab63d2(sqlite3_context *c, int n) { return sqlite3_aggregate_context(c, n); }
API const void *SI4abff63f9a080046(sqlite3_value *v) { return sqlite3_value_blob(v); }
API int SIea8388f7613ed158(sqlite3_value *v) { return sqlite3_value_bytes(v); }
API int SIe7632ce587b97772(sqlite3_value *v) { return sqlite3_value_bytes16(v); }
API double SI863e1ae0679961f5(sqlite3_value *v) { return sqlite3_value_double(v); }
API int SIf356c1132676af25(sqlite3_value *v) { return sqlite3_value_int(v); }
API sqlite3_int64 SIe57aa77c8884d3f9(sqlite3_value *v) { return sqlite3_value_int64(v); }
API int SIa0f9dd1158cbfb0c(sqlite3_value *v) { return sqlite3_value_type(v); }
API void SIfca3960780d005fa(sqlite3_context *c, const void *p, int n, void (*d)(void *)) { sqlite3_result_blob(c, p, n, d); }
API void SI24bb313f312e2857(sqlite3_context *c, double v) { sqlite3_result_double(c, v); }
API void SIca6f27da046939cc(sqlite3_context *c, const char *p, int n) { sqlite3_result_error(c, p, n); }
API void SI36e67160052f7f69(sqlite3_context *c, const void *p, int n) { sqlite3_result_error16(c, p, n); }
API void SI633e1c91fb9a8aa1(sqlite3_context *c, int code) { sqlite3_result_error_code(c, code); }
API void SI69d8a1d378771295(sqlite3_context *c) { sqlite3_result_error_toobig(c); }
API void SI943321d364f02e5d(sqlite3_context *c) { sqlite3_result_error_nomem(c); }
API void SI23e7cf9c8e559e93(sqlite3_context *c, sqlite3_value *v) { sqlite3_result_value(c, v); }
API void SI4987aea8bdedf163(sqlite3_context *c, int n) { sqlite3_result_zeroblob(c, n); }
API void SIcd6b4ac0aeff7202(sqlite3_context *c, int v) { sqlite3_result_int(c, v); }
API void SI1527d54f96ad891e(sqlite3_context *c, sqlite3_int64 v) { sqlite3_result_int64(c, v); }
API void SI21d24eac30bb9014(sqlite3_context *c) { sqlite3_result_null(c); }
API void SI9196a02c851acbfb(sqlite3_context *c, const char *p, int n, void (*d)(void *)) { sqlite3_result_text(c, p, n, d); }
API void SIc38599462746964c(sqlite3_context *c, const void *p, int n, void (*d)(void *)) { sqlite3_result_text16(c, p, n, d); }
API void SI4ceb9ee614df7639(sqlite3 *db, int (*f)(void *, int), void *a) { sqlite3_busy_handler(db, f, a); }
API void SI0a8f1a0337a9feb7(sqlite3 *db, int n, int (*f)(void *), void *a) { sqlite3_progress_handler(db, n, f, a); }
API int SI2c7820fd77bf7594(sqlite3 *db, int (*f)(void *, int, const char *, const char *, const char *, const char *), void *a) { return sqlite3_set_authorizer(db, f, a); }
API void *SI546abd8b90c0f48d(sqlite3 *db, void (*f)(void *, int, const char *, const char *, sqlite3_int64), void *a) { return sqlite3_update_hook(db, f, a); }
API void *SIfd52d1389825aac4(sqlite3 *db, int (*f)(void *), void *a) { return sqlite3_commit_hook(db, f, a); }
API void *SIea4313bfab0cfe57(sqlite3 *db, void (*f)(void *), void *a) { return sqlite3_rollback_hook(db, f, a); }
API void *SI824276b89178ecbe(sqlite3 *db, void (*f)(void *, const char *), void *a) { return sqlite3_trace(db, f, a); }
API int SI3f8b1cdb4dc92eff(sqlite3 *db, unsigned m, int (*f)(unsigned, void *, void *, void *), void *a) { return sqlite3_trace_v2(db, m, f, a); }
API int SI0e7c9abcb195c68c(sqlite3 *db, int id, int v) { return sqlite3_limit(db, id, v); }
API int SI066df4a47deb7b95(sqlite3 *db, int op, int *cur, int *hi, int reset) { return sqlite3_db_status(db, op, cur, hi, reset); }
API sqlite3 *SI7f41c842e0d89557(sqlite3_stmt *s) { return sqlite3_db_handle(s); }
API int SIe68a75d48671c8a5(sqlite3 *db) { return sqlite3_db_release_memory(db); }
API const char *SI61a330d2e855b61b(sqlite3 *db, const char *name) { return sqlite3_db_filename(db, name); }
API int SI989b06a5a9b937fe(sqlite3 *db, const char *name) { return sqlite3_db_readonly(db, name); }
API sqlite3_stmt *SIae9562605f0b7c06(sqlite3 *db, sqlite3_stmt *s) { return sqlite3_next_stmt(db, s); }
API int SIdba35b6dcb77d463(sqlite3 *db, const char *sql, int (*cb)(void *, int, char **, char **), void *a, char **err) { return sqlite3_exec(db, sql, cb, a, err); }
API int SI6d14611bb8b2c8bc(int n) { return sqlite3_release_memory(n); }
API int SI3d45b939740dff51(sqlite3 *db) { return sqlite3_get_autocommit(db); }
API int SI07646c0ac405baf1(sqlite3 *db, int on) { return sqlite3_extended_result_codes(db, on); }
API int SI45d842f2d2322061(sqlite3 *db) { return sqlite3_errcode(db); }
API int SI03ee1370ff2172fd(sqlite3 *db) { return sqlite3_extended_errcode(db); }
API const char *SIdfd4d81e1791b463(int rc) { return sqlite3_errstr(rc); }
API int SIb6d52d8cb2f1045a(sqlite3 *db, const char *name, int op, void *a) { return sqlite3_file_control(db, name, op, a); }
API sqlite3_backup *SI83d1cf4976f57337(sqlite3 *to, const char *toName, sqlite3 *from, const char *fromName) { return sqlite3_backup_init(to, toName, from, fromName); }
API int SI8d676d5954c732bc(sqlite3_backup *b, int n) { return sqlite3_backup_step(b, n); }
API int SIa2a6050a8dbd3b7a(sqlite3_backup *b) { return sqlite3_backup_remaining(b); }
API int SI9cb7692f61998485(sqlite3_backup *b) { return sqlite3_backup_pagecount(b); }
API int SI00f2097672333949(sqlite3_blob *b) { return sqlite3_blob_close(b); }
API int SIc28b5d2d1f102994(sqlite3_blob *b) { return sqlite3_blob_bytes(b); }
API int SI327cfc7a6b1fd1fb(sqlite3 *db, const char *d, const char *t, const char *c, sqlite3_int64 row, int rw, sqlite3_blob **b) { return sqlite3_blob_open(db, d, t, c, row, rw, b); }
API int SIe25e8f29ef2a78eb(sqlite3_blob *b, void *p, int n, int off) { return sqlite3_blob_read(b, p, n, off); }
API int SI1ae480d1861ed022(sqlite3_blob *b, sqlite3_int64 row) { return sqlite3_blob_reopen(b, row); }
API int SI674c3bc07fc17979(sqlite3_blob *b, const void *p, int n, int off) { return sqlite3_blob_write(b, p, n, off); }
