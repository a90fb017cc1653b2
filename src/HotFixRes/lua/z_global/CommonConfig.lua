CommonConfig = {
    version = "1.0.0",
    log_url = "http://localhost:8080/log",
    ProductId = 1,
}

return CommonConfig
